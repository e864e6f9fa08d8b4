/*
 * Tests of the main screen window that the game shows after boot. They check that its top panel
 * texts follow the coin, diamond and income values, and that each button opens its window. Other
 * checks cover the quick-upgrade panel paying only when affordable and the research button
 * counting down a timed research read from a prepared save. Helpers find objects by scene path,
 * and Text reads relative to the BattleWindow root.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class MainScreenTests
    {
        /// <summary>
        /// The trailing slash lets child names be appended directly.
        /// </summary>
        private const string Main = "UIRoot/WindowLayer/BattleWindow/";

        private static void Click(string path)
        {
            // The message names the path, so a missing or unclickable button is easy to spot in
            // the failure output.
            Assert.True(Engine.Click(GameObject.Find(path)), "nothing to click at " + path);
        }

        private static bool Shows(string path)
        {
            GameObject go = GameObject.Find(path);
            // activeInHierarchy is false if any parent is inactive, so a window under a hidden
            // parent does not count as shown; a missing object also gives false.
            return go != null && go.activeInHierarchy;
        }

        private static string Text(string path)
        {
            return GameObject.Find(Main + path).GetComponent<Text>().text;
        }

        [Fact]
        public void Main_screen_shows_the_world_s_money_as_it_comes_in_and_its_buttons_open_their_windows()
        {
            Game.Boot();
            // The income label shows twelve seconds of income inside a size tag; for example 5 per
            // second must read as formatter(60) followed by "/12s".
            Assert.Equal("<size=43>" + CoreUtils.formatter(MachineMgr.Instance.GetSecondIncome() * 12) + "</size>/12s", Text("TopPanel/Income/TxtIncome"));
            Assert.Equal(CoreUtils.formatter(0), Text("TopPanel/TxtMoney"));
            // Up to 900 steps, stopping at the first coin; the money label must then show the new
            // balance, proving it updates as coins come in.
            for (int i = 0; i < 900 && CurrencyMgr.Instance.GetCoin() == 0; i++)
                Engine.Step();
            Assert.True(CurrencyMgr.Instance.GetCoin() > 0);
            Assert.Equal(CoreUtils.formatter(CurrencyMgr.Instance.GetCoin()), Text("TopPanel/TxtMoney"));
            CurrencyMgr.Instance.AddDiamond(7);
            Assert.Equal(CoreUtils.formatter(CurrencyMgr.Instance.Diamond), Text("TopPanel/TxtDiamond"));

            // Each row pairs a button under the main screen with the window it must open under the
            // window layer; they are clicked in this order.
            string[,] buttons = {
                { "BtnSetting", "SettingWindow" }, { "BtnMission", "MissionWindow" }, { "BtnShop", "ShopWindow" },
                { "BtnResearch", "ResearchInfoView" }, { "BtnMgr", "MachineUpgradeWindow" },
                { "BtnDouble", "DoubleRVWindow" }, { "BtnNoAd", "NoAdWindow" }, { "BtnWorld", "BattleWindow" } };
            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                Click(Main + buttons[i, 0]);
                Assert.True(Shows("UIRoot/WindowLayer/" + buttons[i, 1]), buttons[i, 0] + " opens nothing");
            }
        }

        [Fact]
        public void Quick_upgrade_raises_the_item_the_missions_name_only_when_affordable()
        {
            Game.Boot();
            // The item, its card type and the mission all come from one call; the item's dataType
            // must match the type's int value.
            BaseDataInfo item = MissionMgr.Instance.GetUpgradeTarget(out ManagerCardType type, out MissionInfo mission);
            Assert.NotNull(item);
            Assert.Equal(item.dataType, (int)type);
            Assert.True(Shows(Main + "EasyUpgradePanel"));
            int lv = item.Lv;

            // Adding the negative of the balance brings it to zero, so the first tap cannot be
            // afforded.
            CurrencyMgr.Instance.AddCoin(-CurrencyMgr.Instance.GetCoin());
            Click(Main + "EasyUpgradePanel");
            Assert.Equal(lv, item.Lv);
            Assert.Equal(0, CurrencyMgr.Instance.GetCoin());

            // Cost plus 10 leaves exactly 10 after one upgrade, compared to three decimal places
            // and also checked on the money label.
            CurrencyMgr.Instance.AddCoin(item.GetCost() + 10);
            Click(Main + "EasyUpgradePanel");
            Assert.Equal(lv + 1, item.Lv);
            Assert.Equal(10, CurrencyMgr.Instance.GetCoin(), 3);
            Assert.Equal(CoreUtils.formatter(10), Text("TopPanel/TxtMoney"));
        }

        [Fact]
        public void The_research_button_counts_down_the_last_research_and_hides_once_it_is_done()
        {
            // World 1's first four researches are done and the last one has a minute to go.
            string save = Game.NewSave();
            // The save marks researches 1 to 4 of world 1 as unlocked and gives research 5 an end
            // time in Unix seconds one minute ahead.
            System.IO.File.WriteAllText(System.IO.Path.Combine(save, "PlayerPrefs.json"),
                "{ \"1_1_ResearchUnlock\": 1, \"1_2_ResearchUnlock\": 1, \"1_3_ResearchUnlock\": 1, \"1_4_ResearchUnlock\": 1, \"1_5_ResearchTime\": \"" +
                (System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60) + "\" }");
            Game.Boot(save);
            Assert.True(Shows(Main + "BtnResearch/TimeBg"));
            // Running 65 seconds passes that end time with a margin, after which the research is
            // unlocked and its button hidden.
            Engine.Run(65f);
            Assert.True(ResearchMgr.Instance.GetInfo(1, 5).IsUnlock);
            Assert.False(Shows(Main + "BtnResearch"));
        }
    }
}
