/*
 * Checks research as the player meets it through the research card and the machine upgrade window.
 * Starting a research spends coins and starts a countdown, and a second research cannot start
 * while one runs. A finished research unlocks an upgrade and raises a machine value. Diamonds skip
 * the time that is left, and locked or unaffordable research changes nothing. Shown joins the
 * card's title, bottom text and countdown so that one equality checks each state, and Info reads
 * the research's state straight from ResearchMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class ResearchTests
    {
        /// <summary>
        /// This is the view that is clicked to start or to skip a research.
        /// </summary>
        private const string Card = "UIRoot/WindowLayer/ResearchInfoView";
        private const string Machine = "UIRoot/WindowLayer/MachineUpgradeWindow/Upgrades/";

        private static void Open(string path, params object[] args)
        {
            // Extra args go to the window; passing a ResearchInfo opens the card on that research
            // instead of on research 1.
            UIManager.Instance.Open(path, LayerEnum.WindowLayer, args);
            Engine.Step();
        }

        private static void Click(string path)
        {
            // A missing or inactive path makes Find return null and Engine.Click return false, so
            // the path shows in the failure.
            Assert.True(Engine.Click(GameObject.Find(path)), "nothing to click at " + path);
            Engine.Step();
        }

        /// <summary>What the card shows: title, bottom line, and the countdown when it is up.</summary>
        private static string Shown()
        {
            Transform tr = GameObject.Find(Card).transform;
            GameObject time = tr.Find("TimeObj").gameObject;
            // "-" marks a hidden countdown, so an idle card reads "title |  | -" with an empty
            // bottom line.
            return string.Join(" | ", tr.Find("TxtTop").GetComponent<Text>().text, tr.Find("TxtButtom").GetComponent<Text>().text,
                time.activeSelf ? time.transform.Find("TxtTime").GetComponent<Text>().text : "-");
        }

        private static ResearchInfo Info(int index)
        {
            // The first argument is fixed at 1 in every test; only the index changes.
            return ResearchMgr.Instance.GetInfo(1, index);
        }

        [Fact]
        public void A_research_is_started_from_its_card_and_a_second_one_waits()
        {
            Game.Boot();
            // Boot starts with no coins, so the balance is exactly 1000, and the 100-coin start
            // leaves 900.
            CurrencyMgr.Instance.AddCoin(1000);
            Open(Path.ResearchWindow);
            Assert.Equal("Forklift load |  | -", Shown());
            Click(Card);
            Assert.Equal(900, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(ResearchState.Researching, Info(1).state);
            // Research 1 runs for 90 s, which the countdown shows as 00:01:30.
            Assert.Equal("Forklift load | Researching... | 00:01:30", Shown());

            Open(Path.ResearchWindow, Info(3));
            // Research 3 could start on its own, but while research 1 runs the click neither
            // starts it nor charges for it.
            Assert.Equal(ResearchState.CanUnlock, Info(3).state);
            Click(Card);
            Assert.Equal(900, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(ResearchState.CanUnlock, Info(3).state);
        }

        [Fact]
        public void A_research_completes_after_its_time_lifts_its_gate_raises_its_value_and_is_kept()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            Open(Path.MachineUpgradeWindow);
            Assert.True(GameObject.Find(Machine + "Item2").transform.Find("BtnResearch").gameObject.activeSelf);
            // Before research 1 is done, Item2 offers research and its upgrade button is disabled.
            Assert.False(GameObject.Find(Machine + "Item2/BtnUpgrade").GetComponent<Button>().interactable);
            Assert.Equal("ForkliftCapacity: 5", GameObject.Find(Machine + "Item3/TxtDesc").GetComponent<Text>().text);
            // The research button opens the card; the machine window is then closed so that the
            // card can be clicked.
            Click(Machine + "Item2/BtnResearch");
            Click("UIRoot/WindowLayer/MachineUpgradeWindow/BtnClose");
            Click(Card);
            // 89 s is short of the 90 s time, and the 1.5 s that follow pass it, so completion
            // comes at the end of the time and not before.
            Engine.Run(89f);
            Assert.False(Info(1).IsUnlock);
            Engine.Run(1.5f);
            Assert.True(Info(1).IsUnlock);
            Assert.Equal("Forklift load |  | -", Shown());
            // Finishing research 1 moves research 2 from Lock to CanUnlock.
            Assert.Equal(ResearchState.CanUnlock, Info(2).state);

            // Pass 0 checks the live state and pass 1 the state after a quit and reboot, so the
            // same asserts cover both.
            for (int restart = 0; restart < 2; restart++)
            {
                if (restart > 0)
                {
                    Engine.Quit();
                    Game.Boot(save);
                }
                Open(Path.MachineUpgradeWindow);
                Assert.False(GameObject.Find(Machine + "Item2").transform.Find("BtnResearch").gameObject.activeSelf);
                Assert.True(GameObject.Find(Machine + "Item2/BtnUpgrade").GetComponent<Button>().interactable);
                // The capacity rises from 5 to 7.5, that is by half.
                Assert.Equal("ForkliftCapacity: 7.5", GameObject.Find(Machine + "Item3/TxtDesc").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void A_running_research_is_skipped_for_diamonds_by_remaining_minutes()
        {
            Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            Open(Path.ResearchWindow);
            Click(Card);
            // With all 90 s left, the skip costs 4 diamonds; after 31 s, 59 s remain and it costs
            // 2.
            Assert.Equal(4, Info(1).GetSkipCost());
            Engine.Run(31f);
            Assert.Equal(2, Info(1).GetSkipCost());
            CurrencyMgr.Instance.AddDiamond(1);
            // One diamond is below the cost of 2, so the click leaves the balance and the state
            // unchanged.
            Click(Card);
            Assert.Equal(1, CurrencyMgr.Instance.Diamond);
            Assert.Equal(ResearchState.Researching, Info(1).state);

            CurrencyMgr.Instance.AddDiamond(2);
            // The balance is now 3; the skip spends 2, leaves 1 and completes at once.
            Click(Card);
            Assert.Equal(1, CurrencyMgr.Instance.Diamond);
            Assert.True(Info(1).IsUnlock);
            Assert.Equal("Forklift load |  | -", Shown());
        }

        [Fact]
        public void A_locked_or_unaffordable_research_does_not_start_and_a_running_one_goes_on_after_a_restart()
        {
            string save = Game.Boot();
            Open(Path.ResearchWindow);
            Click(Card);
            // With no coins after boot, the click leaves research 1 ready to start.
            Assert.Equal(ResearchState.CanUnlock, Info(1).state);
            CurrencyMgr.Instance.AddCoin(1000);
            Open(Path.ResearchWindow, Info(2));
            // The click on locked research 2 is refused with a log that names its unlock
            // condition, and no coins are spent.
            Assert.Contains("UnlockCondition_1", Game.Logs(() => Click(Card)));
            Assert.Equal(ResearchState.Lock, Info(2).state);
            Assert.Equal(1000, CurrencyMgr.Instance.GetCoin());

            // This start goes around the card; the reboot must keep both the 100-coin spend and
            // the running state.
            Info(1).StartResearch();
            Engine.Quit();
            Game.Boot(save);
            Assert.Equal(900, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(ResearchState.Researching, Info(1).state);
            // Research 1 still runs, so research 3 is refused.
            Info(3).StartResearch();
            Assert.Equal(ResearchState.CanUnlock, Info(3).state);
            // 91 s passes the 90 s time, so the countdown went on after the reboot.
            Engine.Run(91f);
            Assert.True(Info(1).IsUnlock);
            double coins = CurrencyMgr.Instance.GetCoin(); // the forklifts' sales came in meanwhile
            Info(3).StartResearch();
            Assert.Equal(ResearchState.Researching, Info(3).state);
            // The charge is measured against the balance just read, because sales change it
            // meanwhile.
            Assert.Equal(coins - 100, CurrencyMgr.Instance.GetCoin());
        }
    }
}
