using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class AdTests
    {
        private const string Root = "UIRoot/WindowLayer/";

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
            Assert.Equal("No ad ready, try again later", Text("ADUpWindow/TxtDesc"));
            Assert.False(SandMgr.Instance.excavatorSpeedUp);

            NoAdsMgr.Instance.ADTicketCount = 1;
            Click("ADUpWindow/BtnAD");
            Assert.Equal(0, NoAdsMgr.Instance.ADTicketCount);
            Assert.False(ADUpWindow.Instance.gameObject.activeSelf);
            Assert.True(SandMgr.Instance.excavatorSpeedUp);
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
            AdManager.Instance.LoadTestAd(false);
            Click("ADUpWindow/BtnAD");
            Assert.Equal(0, ADUpMgr.Instance.totalSpeedUpMul);

            AdManager.Instance.LoadTestAd(true);
            Click("ADUpWindow/BtnAD");
            Assert.Equal(GlobalData.GameBase.totalSpeedUpBase, ADUpMgr.Instance.totalSpeedUpMul);
            Assert.NotEqual(System.TimeSpan.Zero, ADUpMgr.Instance.GetTotalSpeedUpTimeSpan());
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
            Assert.Equal(0, DoubleRVMgr.Instance.doubleRvTime);
            Assert.Equal(income, MachineMgr.Instance.GetSecondIncome());

            AdManager.Instance.LoadTestAd(true);
            Click("DoubleRVWindow/BtnAD");
            Assert.Equal("00:10:00", Text("DoubleRVWindow/TxtTime"));
            Assert.Equal(income * 2, MachineMgr.Instance.GetSecondIncome());
            Assert.NotNull(GameObject.Find(Root + "DoubleRVWindow/Counts/Count1"));

            DoubleRVMgr.Instance.doubleRvTime = 17900;
            AdManager.Instance.LoadTestAd(true);
            Click("DoubleRVWindow/BtnAD");
            Assert.Equal(18000, DoubleRVMgr.Instance.doubleRvTime);

            Engine.Quit();
            Game.Boot(save);
            Assert.InRange(DoubleRVMgr.Instance.doubleRvTime, 17990, 18000);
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
            Engine.Run(GlobalData.GameBase.interADTime + 0.5f);
            Assert.True(InterADWindow.Instance.gameObject.activeSelf);
            Click("InterADWindow/BtnClose");
            Assert.True(InterADWindow.Instance.gameObject.activeSelf);
            Engine.Run(3);
            Click("InterADWindow/BtnClose");
            Assert.False(InterADWindow.Instance.gameObject.activeSelf);
            Assert.Equal(diamonds, CurrencyMgr.Instance.Diamond);

            Engine.Run(GlobalData.GameBase.interADTime);
            AdManager.Instance.LoadTestAd(true);
            Engine.Run(3);
            Click("InterADWindow/BtnClose");
            Assert.False(InterADWindow.Instance.gameObject.activeSelf);
            Assert.Equal(diamonds + 1, CurrencyMgr.Instance.Diamond);

            NoAdsMgr.Instance.SetLimit(2);
            Engine.Run(GlobalData.GameBase.interADTime + 1);
            Assert.False(InterADWindow.Instance.gameObject.activeSelf);
        }

        [Fact]
        public void A_watched_ads_reward_is_shown_once_and_added_once()
        {
            string save = Game.Boot();
            CurrencyMgr.Instance.AddCoin(1000);
            Engine.Quit();
            Game.Boot(save);
            // As the aircraft button does once its ad was watched.
            UIManager.Instance.Open(Path.ADRewardResultWindow, LayerEnum.WindowLayer);
            ADRewardResultWindow.Instance.OpenWindow(ADUpMgr.Instance.CountFlyReward());
            Engine.Step();
            Assert.Equal("+100", Text("ADRewardResultWindow/TxtReward"));
            Click("ADRewardResultWindow/BtnOK");
            Assert.False(ADRewardResultWindow.Instance.gameObject.activeSelf);
            Assert.Equal(1100, CurrencyMgr.Instance.GetCoin());
            Assert.False(Engine.Click(ADRewardResultWindow.Instance.transform.Find("BtnOK").gameObject));
            Assert.Equal(1100, CurrencyMgr.Instance.GetCoin());
        }

        [Fact]
        public void No_ads_and_tickets_are_kept_and_rule_the_ad_button()
        {
            string save = Game.Boot();
            NoAdsMgr.Instance.ADTicketCount = 2;
            Engine.Quit();
            Game.Boot(save);
            OpenBoost(ADUpType.TruckUp);
            Assert.NotNull(GameObject.Find(Root + "ADUpWindow/BtnAD/ADTicket"));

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
