/*
 * Drives a booted game through its ad features and checks the managers' state: boost windows,
 * rewarded ads, banked double income, the interstitial, the aircraft reward and no-ads tickets.
 * Tests click UI objects found under the window layer, advance the engine clock with Engine.Run,
 * and assert on manager fields. Tests that check what is kept quit the engine and boot again from
 * the same save folder. AdManager.LoadTestAd readies the next ad as watched (true) or skipped
 * (false); an ad button clicked without one or a ticket grants nothing. WorkWithBoost, Sold and
 * Raise compare 30 s of output with and without a boost.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class AdTests
    {
        private const string Root = "UIRoot/WindowLayer/";

        /// <summary>
        /// Fails the test with the path in its message when Engine.Click finds nothing to click,
        /// then steps one frame before the caller asserts on the result.
        /// </summary>
        private static void Click(string path)
        {
            Assert.True(Engine.Click(GameObject.Find(Root + path)), "nothing to click at " + path);
            Engine.Step();
        }

        private static string Text(string path)
        {
            return GameObject.Find(Root + path).GetComponent<Text>().text;
        }

        /// <summary>Opens the boost window the way the boost's button (ADUpView.OnClick) does.</summary>
        private static void OpenBoost(ADUpType type)
        {
            // The window is opened through UIManager first and only then filled with the boost's
            // info; the step lets it run a frame before tests click in it.
            UIManager.Instance.Open(Path.ADUpWindow, LayerEnum.WindowLayer);
            ADUpWindow.Instance.OpenWindow(ADUpMgr.Instance.GetInfo(type));
            Engine.Step();
        }

        [Fact]
        public void An_ad_boost_needs_an_ad_or_a_ticket_and_runs_for_its_time()
        {
            Game.Boot();
            OpenBoost(ADUpType.ExcavatorUp);
            Click("ADUpWindow/BtnAD");
            // With no ticket and no test ad loaded, the click only shows this message and no boost
            // starts.
            Assert.Equal("No ad ready, try again later", Text("ADUpWindow/TxtDesc"));
            Assert.False(SandMgr.Instance.excavatorSpeedUp);

            // One ticket stands in for the ad: the click spends it, closes the window and starts
            // the excavator boost.
            NoAdsMgr.Instance.ADTicketCount = 1;
            Click("ADUpWindow/BtnAD");
            Assert.Equal(0, NoAdsMgr.Instance.ADTicketCount);
            Assert.False(ADUpWindow.Instance.gameObject.activeSelf);
            Assert.True(SandMgr.Instance.excavatorSpeedUp);
            // One second short of the boost time from GlobalConfig.GetTime the boost is still on;
            // two more seconds take the clock past its end and it stops.
            Engine.Run(GlobalConfig.GetTime(GlobalData.GameBase.adUpTime) - 1);
            Assert.True(SandMgr.Instance.excavatorSpeedUp);
            Engine.Run(2);
            Assert.False(SandMgr.Instance.excavatorSpeedUp);
        }

        [Fact]
        public void A_skipped_ad_grants_nothing_and_a_watched_one_runs_the_total_speed_up_for_its_time()
        {
            Game.Boot();
            OpenBoost(ADUpType.TotalSpeedUp);
            // A skipped ad leaves the multiplier at 0; a watched one sets it to totalSpeedUpBase
            // and starts a non-zero timer.
            AdManager.Instance.LoadTestAd(false);
            Click("ADUpWindow/BtnAD");
            Assert.Equal(0, ADUpMgr.Instance.totalSpeedUpMul);

            AdManager.Instance.LoadTestAd(true);
            Click("ADUpWindow/BtnAD");
            Assert.Equal(GlobalData.GameBase.totalSpeedUpBase, ADUpMgr.Instance.totalSpeedUpMul);
            Assert.NotEqual(System.TimeSpan.Zero, ADUpMgr.Instance.GetTotalSpeedUpTimeSpan());
            // totalSpeedUpTime is multiplied by 60, so it is taken as minutes; one second more
            // runs past its end and the multiplier returns to 0.
            Engine.Run(GlobalData.GameBase.totalSpeedUpTime * 60 + 1);
            Assert.Equal(0, ADUpMgr.Instance.totalSpeedUpMul);
        }

        [Fact]
        public void A_watched_ad_banks_ten_minutes_of_double_income_up_to_the_cap()
        {
            string save = Game.Boot();
            double income = MachineMgr.Instance.GetSecondIncome();
            UIManager.Instance.Open(Path.DoubleRVWindow, LayerEnum.WindowLayer);
            Engine.Step();
            Click("DoubleRVWindow/BtnAD");
            // Without a loaded ad the click banks no time and leaves income as it was.
            Assert.Equal(0, DoubleRVMgr.Instance.doubleRvTime);
            Assert.Equal(income, MachineMgr.Instance.GetSecondIncome());

            AdManager.Instance.LoadTestAd(true);
            Click("DoubleRVWindow/BtnAD");
            // One watched ad banks ten minutes, shown as 00:10:00, and doubles the per-second
            // income while the bank lasts.
            Assert.Equal("00:10:00", Text("DoubleRVWindow/TxtTime"));
            Assert.Equal(income * 2, MachineMgr.Instance.GetSecondIncome());
            Assert.NotNull(GameObject.Find(Root + "DoubleRVWindow/Counts/Count1"));

            // 17900 s plus another 600 s would be 18500 s; the assertion shows the bank is capped
            // at 18000 s, five hours.
            DoubleRVMgr.Instance.doubleRvTime = 17900;
            AdManager.Instance.LoadTestAd(true);
            Click("DoubleRVWindow/BtnAD");
            Assert.Equal(18000, DoubleRVMgr.Instance.doubleRvTime);

            Engine.Quit();
            Game.Boot(save);
            // The banked time survives a restart, less the few seconds the reboot took, hence a
            // range of 17990 to 18000 rather than an exact value.
            Assert.InRange(DoubleRVMgr.Instance.doubleRvTime, 17990, 18000);
            // With one second left, 1.1 s pass on both the wall clock and the engine clock; the
            // bank then runs out, inUse goes false and income is back to its base.
            DoubleRVMgr.Instance.doubleRvTime = 1;
            Thread.Sleep(1100);
            Engine.Run(1.1f);
            Assert.False(DoubleRVMgr.Instance.inUse);
            Assert.Equal(income, MachineMgr.Instance.GetSecondIncome());
        }

        [Fact]
        public void The_interstitial_comes_at_its_interval_rewards_only_a_shown_ad_and_not_while_ads_are_removed()
        {
            Game.Boot();
            double diamonds = CurrencyMgr.Instance.Diamond;
            // Half a second past interADTime the interstitial shows; its first close click does
            // nothing, and only after three more seconds does it close, with no diamond since no
            // ad was shown.
            Engine.Run(GlobalData.GameBase.interADTime + 0.5f);
            Assert.True(InterADWindow.Instance.gameObject.activeSelf);
            Click("InterADWindow/BtnClose");
            Assert.True(InterADWindow.Instance.gameObject.activeSelf);
            Engine.Run(3);
            Click("InterADWindow/BtnClose");
            Assert.False(InterADWindow.Instance.gameObject.activeSelf);
            Assert.Equal(diamonds, CurrencyMgr.Instance.Diamond);

            Engine.Run(GlobalData.GameBase.interADTime);
            // In the next interval a loaded, watched ad is shown, and closing the window
            // afterwards pays one diamond.
            AdManager.Instance.LoadTestAd(true);
            Engine.Run(3);
            Click("InterADWindow/BtnClose");
            Assert.False(InterADWindow.Instance.gameObject.activeSelf);
            Assert.Equal(diamonds + 1, CurrencyMgr.Instance.Diamond);

            // After SetLimit(2), which this test uses for removed ads, a whole interval passes
            // without the interstitial.
            NoAdsMgr.Instance.SetLimit(2);
            Engine.Run(GlobalData.GameBase.interADTime + 1);
            Assert.False(InterADWindow.Instance.gameObject.activeSelf);
        }

        [Fact]
        public void On_a_new_game_the_aircraft_brings_63_seconds_of_income_once()
        {
            Game.Boot();
            // The aircraft pays 63 seconds of income, shown rounded to a whole number with a plus
            // sign; an income of 10 a second would show +630.
            double reward = MachineMgr.Instance.GetSecondIncome() * 63;
            Assert.True(reward > 0);
            NoAdsMgr.Instance.ADTicketCount = 1;
            // The aircraft appears only once the offline reward time, converted by
            // GlobalConfig.GetTime, has passed.
            Engine.Run(GlobalConfig.GetTime(GlobalData.GameBase.offLineRewardTime) + 1);
            Click("BattleWindow/ADUpPanel/BtnAircraft"); // a ticket stands for the ad
            Assert.Equal(0, NoAdsMgr.Instance.ADTicketCount);
            Assert.Equal("+" + reward.ToString("0"), Text("ADRewardResultWindow/TxtReward"));
            double coins = CurrencyMgr.Instance.GetCoin();
            Click("ADRewardResultWindow/BtnOK");
            Assert.False(ADRewardResultWindow.Instance.gameObject.activeSelf);
            Assert.Equal(coins + reward, CurrencyMgr.Instance.GetCoin());
            Assert.Null(GameObject.Find(Root + "BattleWindow/ADUpPanel/BtnAircraft")); // it leaves
            // A second click on the hidden OK button finds nothing to click and the coins stay the
            // same, so the reward is paid once.
            Assert.False(Engine.Click(ADRewardResultWindow.Instance.transform.Find("BtnOK").gameObject));
            Assert.Equal(coins + reward, CurrencyMgr.Instance.GetCoin());
        }

        /// <summary>What a fresh game, set up by setup, makes in 30 s with a boost (if any) in use,
        /// and, past the boost's end, the speed its vehicles run at.</summary>
        private static double WorkWithBoost(ADUpType? boost, System.Action setup, System.Func<double> work, System.Func<float> speed, out float speedAfter)
        {
            // Each call boots a fresh game, so the runs with and without a boost start equal. A
            // useTime of 31 covers the 30 s that work runs; the two extra seconds take the clock
            // past it, and speedAfter is then compared with the unboosted run's speed.
            Game.Boot();
            setup();
            if (boost != null)
            {
                ADUpInfo info = ADUpMgr.Instance.GetInfo(boost.Value);
                info.useTime = 31;
                ADUpMgr.Instance.UseADUp(info);
            }
            double done = work();
            Engine.Run(2);
            speedAfter = speed();
            return done;
        }

        /// <summary>
        /// Coins earned over 30 s of engine time, as the difference in the balance.
        /// </summary>
        private static double Sold()
        {
            double coins = CurrencyMgr.Instance.GetCoin();
            Engine.Run(30);
            return CurrencyMgr.Instance.GetCoin() - coins;
        }

        private static void Raise(SandDataType type)
        {
            // Calls LvUp(true) on the given sand upgrade until it reaches level 20; no coins are
            // added first.
            SandData data = SandMgr.Instance.GetData(type);
            while (data.Lv < 20) data.LvUp(true);
        }

        [Fact]
        public void A_world_boost_makes_its_vehicles_work_faster_until_its_time_ends()
        {
            float after;
            // Five trucks wait on one excavator: the excavator boost brings more sand.
            System.Func<double> hauled30 = () => WorldTests.Hauled(30);
            System.Action manyTrucks = () => Raise(SandDataType.TruckCount);
            System.Func<float> excavatorSpeed = () => Object.FindObjectOfType<ExcavatorView>().accMul;
            // Each case runs one setup twice, without and with its boost; the boost must add more
            // than half again (factor 1.5), and the speed after it must equal the unboosted run's.
            double hauled = WorkWithBoost(null, manyTrucks, hauled30, excavatorSpeed, out float normal);
            Assert.True(WorkWithBoost(ADUpType.ExcavatorUp, manyTrucks, hauled30, excavatorSpeed, out after) > hauled * 1.5);
            Assert.Equal(normal, after);

            // Fast excavators wait on one truck: the truck boost brings more sand.
            System.Action fastExcavators = () => Raise(SandDataType.ExcavatorSpeed);
            // This reads a config value rather than a live truck, so both runs give the same
            // number here.
            System.Func<float> truckSpeed = () => GlobalData.GameBase.truckSpeedBase;
            hauled = WorkWithBoost(null, fastExcavators, hauled30, truckSpeed, out normal);
            Assert.True(WorkWithBoost(ADUpType.TruckUp, fastExcavators, hauled30, truckSpeed, out after) > hauled * 1.5);
            Assert.Equal(normal, after);

            // Full stations wait on the forklift: the forklift boost sells more.
            System.Action fullStations = () =>
            {
                MachineData product = MachineMgr.Instance.GetData(MachineDataType.ProductSpeed);
                while (product.Lv < 20) product.LvUp(true);
                // Production speed at level 20, 200 sand and 20 s of running fill the stations
                // before the timed 30 s begins.
                MachineMgr.Instance.AddSand(200);
                Engine.Run(20);
            };
            // The forklift's speed is its NavMeshAgent's speed.
            System.Func<float> forkliftSpeed = () => Object.FindObjectOfType<ForkliftView>().GetComponent<UnityEngine.AI.NavMeshAgent>().speed;
            double sold = WorkWithBoost(null, fullStations, Sold, forkliftSpeed, out normal);
            Assert.True(WorkWithBoost(ADUpType.ForkliftUp, fullStations, Sold, forkliftSpeed, out after) > sold * 1.5);
            Assert.Equal(normal, after);
        }

        [Fact]
        public void No_ads_and_tickets_are_kept_and_rule_the_ad_button()
        {
            string save = Game.Boot();
            // Two tickets survive a restart and show a ticket badge on the boost's ad button.
            NoAdsMgr.Instance.ADTicketCount = 2;
            Engine.Quit();
            Game.Boot(save);
            OpenBoost(ADUpType.TruckUp);
            Assert.NotNull(GameObject.Find(Root + "ADUpWindow/BtnAD/ADTicket"));

            // After SetLimit(2) the ad icon is gone and the click starts the truck boost without
            // spending a ticket; both the no-ads state and the two tickets survive another
            // restart.
            NoAdsMgr.Instance.SetLimit(2);
            Assert.Null(GameObject.Find(Root + "ADUpWindow/BtnAD/ImgADIcon"));
            Click("ADUpWindow/BtnAD");
            Assert.True(OfficeMgr.Instance.truckSpeedUp);
            Assert.Equal(2, NoAdsMgr.Instance.ADTicketCount);

            Engine.Quit();
            Game.Boot(save);
            Assert.True(NoAdsMgr.Instance.CanUse());
            Assert.Equal(2, NoAdsMgr.Instance.ADTicketCount);
        }
    }
}
