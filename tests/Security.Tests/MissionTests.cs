/*
 * Tests of missions, each booting from a save prepared by writing PlayerPrefs.json with world 1's
 * mission slots. They check that progress shows on the top strip and in the mission window, and
 * that a finished mission is paid once and replaced by the next, also after a restart. Collect-all
 * and resetting a slot from its table row are covered too. The strip is built by hand in Show, and
 * every click is followed by one step so both views refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class MissionTests
    {
        private const string Window = "UIRoot/WindowLayer/MissionWindow/";
        private const string Row = Window + "Missions/Item0/";
        private const string Strip = "UIRoot/UILayer/TopMissionPanel/Bg/Views/View0/";

        /// <summary>
        /// A player whose save holds world 1's (group B) first missions: "Upgrade excavator speed 2 times" for
        /// 100 coins at the given progress, then "Earn 500 cash" for 300 coins at its progress.
        /// </summary>
        private static string Boot(double speedDone, double cashDone)
        {
            // Slot keys end in the slot index; each slot holds its table id, target, reward and
            // current progress, written as "1.0"-style numbers.
            string save = Game.NewSave();
            System.IO.File.WriteAllText(System.IO.Path.Combine(save, "PlayerPrefs.json"),
                "{ \"B_MissionDataID_0\": 1, \"B_MissionTarget_0\": 2.0, \"B_MissionReward_0\": 100, \"B_MissionCur_0\": " + speedDone.ToString("0.0") +
                ", \"B_MissionDataID_1\": 3, \"B_MissionTarget_1\": 500.0, \"B_MissionReward_1\": 300, \"B_MissionCur_1\": " + cashDone.ToString("0.0") + " }");
            Game.Boot(save);
            return save;
        }

        /// <summary>Opens the mission window and the strip, the way the main screen will.</summary>
        private static void Show()
        {
            UIManager.Instance.Open(Path.MissionWindow, LayerEnum.WindowLayer);
            // The prefab is placed under the UI layer and renamed, since Instantiate appends
            // "(Clone)" and the Strip paths expect the plain name.
            GameObject strip = Object.Instantiate(Resources.Load<GameObject>("UI/TopMissionPanel"), GameObject.Find("UIRoot/UILayer").transform);
            strip.name = "TopMissionPanel";
            // Init runs right after the component is added, and one step follows so the strip
            // draws its first texts.
            strip.AddComponent<TopMissionPanel>().Init();
            Engine.Step();
        }

        private static string Text(string path)
        {
            return GameObject.Find(path).GetComponent<Text>().text;
        }

        private static void Click(string path)
        {
            Engine.Click(GameObject.Find(path));
            Engine.Step();
        }

        private static void UpgradeSand(string row)
        {
            UIManager.Instance.Open(Path.SandUpgradeWindow, LayerEnum.WindowLayer);
            // Opens the sand window and presses the upgrade button of the given row; the test
            // below shows that Item1 counts toward the speed mission and Item0 does not.
            Click("UIRoot/WindowLayer/SandUpgradeWindow/Upgrades/" + row + "/BtnUpgrade");
        }

        [Fact]
        public void Upgrading_the_named_item_raises_the_mission_on_the_strip_and_in_the_window()
        {
            Boot(0, 0);
            // 1000 coins cover both upgrades in this test.
            CurrencyMgr.Instance.AddCoin(1000);
            Show();
            Assert.Equal("Upgrade excavator speed 2 times<color=#7a7a7a>(0/2)</color>", Text(Strip + "TxtTitle"));
            Assert.Equal("0/2", Text(Row + "TxtFill"));

            UpgradeSand("Item0");
            Assert.Equal("0/2", Text(Row + "TxtFill"));

            UpgradeSand("Item1");
            Assert.Equal("Upgrade excavator speed 2 times<color=#7a7a7a>(1/2)</color>", Text(Strip + "TxtTitle"));
            Assert.Equal("1/2", Text(Row + "TxtFill"));
            Assert.Null(GameObject.Find(Strip + "BtnCollect"));
            // At 1 of 2 the strip has no collect button and the window's complete button is not
            // interactable.
            Assert.False(GameObject.Find(Row + "BtnComplete").GetComponent<Button>().interactable);
        }

        [Fact]
        public void A_finished_mission_is_claimed_once_and_the_next_takes_its_slot_after_a_restart_too()
        {
            // Boot(1, 0) starts the speed mission one upgrade short, so the complete click below
            // must pay nothing.
            string save = Boot(1, 0);
            Show();
            double coins = CurrencyMgr.Instance.GetCoin();
            Click(Row + "BtnComplete");
            Assert.Equal(coins, CurrencyMgr.Instance.GetCoin());

            // 300 coins pay for the upgrade that finishes the mission, then collecting on the
            // strip pays its 100.
            CurrencyMgr.Instance.AddCoin(300);
            UpgradeSand("Item1");
            coins = CurrencyMgr.Instance.GetCoin();
            Click(Strip + "BtnCollect");
            Assert.Equal(coins + 100, CurrencyMgr.Instance.GetCoin());
            // The next mission shows 400 of 500, which matches the 300 coins added plus the 100
            // reward.
            Assert.Equal("Earn 500 cash<color=#7a7a7a>(400/500)</color>", Text(Strip + "TxtTitle"));
            Assert.Equal("Claimed", Text(Row + "BtnComplete/TxtBtnComplete"));
            // Claiming again, both through the window button and by calling MissionComplete
            // directly, must not pay a second time.
            Click(Row + "BtnComplete");
            MissionMgr.Instance.MissionComplete(MissionMgr.Instance.GetMissionInfo(0));
            Assert.Equal(coins + 100, CurrencyMgr.Instance.GetCoin());

            // After a restart from the same save, the balance, the next mission's progress and the
            // claimed label must all be unchanged.
            Engine.Quit();
            Game.Boot(save);
            Show();
            Assert.Equal(coins + 100, CurrencyMgr.Instance.GetCoin());
            Assert.Equal("Earn 500 cash<color=#7a7a7a>(400/500)</color>", Text(Strip + "TxtTitle"));
            Assert.Equal("Claimed", Text(Row + "BtnComplete/TxtBtnComplete"));
        }

        [Fact]
        public void Collect_all_pays_the_finished_missions_once_and_no_ad_adds_nothing()
        {
            // Both missions are at their targets, so the window totals 100 plus 300.
            Boot(2, 500);
            Show();
            Assert.Equal("$400", Text(Window + "TxtTotalReward"));
            double coins = CurrencyMgr.Instance.GetCoin();
            // No ad is ready, so the ad button must not change the balance.
            Click(Window + "BtnAD");
            Assert.Equal(coins, CurrencyMgr.Instance.GetCoin());

            Click(Window + "BtnCollect");
            Assert.Equal(coins + 400, CurrencyMgr.Instance.GetCoin());
            Assert.Equal("$0", Text(Window + "TxtTotalReward"));
            // A second collect-all finds nothing left to pay.
            Click(Window + "BtnCollect");
            Assert.Equal(coins + 400, CurrencyMgr.Instance.GetCoin());
        }

        [Fact]
        public void A_reset_slot_takes_a_mission_afresh_from_the_table()
        {
            // The save holds a mission whose goal and reward no longer match its table row.
            string save = Game.NewSave();
            // Target 7 and reward 999 are written for mission id 1, which the other tests show has
            // a target of 2 and a reward of 100.
            System.IO.File.WriteAllText(System.IO.Path.Combine(save, "PlayerPrefs.json"),
                "{ \"B_MissionDataID_0\": 1, \"B_MissionTarget_0\": 7.0, \"B_MissionReward_0\": 999 }");
            Game.Boot(save);
            MissionInfo info = MissionMgr.Instance.GetMissionInfo(0);
            Assert.Equal(999, info.Reward);
            // ResetAll must take target and reward from the table row again, overwriting the saved
            // values.
            info.ResetAll();
            Assert.Equal(info.missionData.targetValue, info.TargetValue);
            Assert.Equal(info.missionData.reward, info.Reward);
        }
    }
}
