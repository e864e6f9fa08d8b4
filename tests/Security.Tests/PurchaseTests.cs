/*
 * Drives the purchase windows frame by frame and checks that no-ads, no-ads plus, diamond packs,
 * ad tickets and time warps change nothing when unpaid and grant their reward once when paid. The
 * helpers open windows on the window layer, click objects found under one shared root path, and
 * step a frame so the UI reacts before each assert. Before each click that should succeed, a test
 * calls PayNext; a click without it ends in "Purchase failed" or in no change. The save string
 * from Game.Boot is passed back to Game.Boot after Engine.Quit, to check that granted rewards are
 * kept.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class PurchaseTests
    {
        /// <summary>
        /// Every path is prefixed with this, so lookups resolve under the layer that Open places
        /// windows into.
        /// </summary>
        private const string Root = "UIRoot/WindowLayer/";

        private static void Open(string path)
        {
            UIManager.Instance.Open(path, LayerEnum.WindowLayer);
            // The frame step lets the opened window build its children before the test finds them
            // by path.
            Engine.Step();
        }

        private static void Click(GameObject go)
        {
            // Engine.Click returns false when there is nothing to press, so a missing or inactive
            // object fails here with a message instead of being skipped.
            Assert.True(Engine.Click(go), "nothing to click");
            Engine.Step();
        }

        private static void Click(string path)
        {
            // GameObject.Find returns null for a missing or inactive path, and that null then
            // fails the assert in the overload above.
            Click(GameObject.Find(Root + path));
        }

        /// <summary>The buy button of a shop row (rows follow the panel's title, count and template).</summary>
        private static GameObject ShopRow(string panel, int row)
        {
            Transform tr = GameObject.Find(Root + "ShopWindow/" + panel).transform;
            // Row 0 is the sibling right after Templates: with Templates at child index 2, row 0
            // is child 3 and row 2 is child 5.
            return tr.GetChild(tr.Find("Templates").GetSiblingIndex() + 1 + row).Find("ImgShop").gameObject;
        }

        private static string WaitText()
        {
            // Tests compare this text to the success and failure messages.
            return GameObject.Find(Root + "IAPWaitWindow/TxtDesc").GetComponent<Text>().text;
        }

        /// <summary>Only a test readies a paid purchase; the store then initialises on the game's retry.</summary>
        private static void PayNext()
        {
            // Each readied purchase pays for one buy only: a later click without another call
            // grants nothing.
            UnityPurchasing.LoadTestPurchase();
            IAPManager.Instance.CheckInit();
        }

        [Fact]
        public void Buying_no_ads_grants_nothing_unpaid_and_its_days_or_plus_once_paid()
        {
            // The save string is kept so that the final reboot can check what was stored.
            string save = Game.Boot();
            Open(Path.NoAdWindow);
            Assert.Equal("2 days", GameObject.Find(Root + "NoAdWindow/Views/View1/TxtTime").GetComponent<Text>().text);
            Click("NoAdWindow/Views/View1/BtnBuy");
            Assert.Equal("Purchase failed", WaitText());
            Click("IAPWaitWindow/BtnClose");
            Assert.Null(GameObject.Find(Root + "IAPWaitWindow"));
            Assert.False(NoAdsMgr.Instance.CanUse());

            PayNext();
            Click("NoAdWindow/Views/View2/BtnBuy");
            Assert.Equal("Purchase successful", WaitText());
            // The 2.5 s let the success message close itself and the no-ads window with it.
            Engine.Run(2.5f);
            Assert.Null(GameObject.Find(Root + "IAPWaitWindow"));
            Assert.Null(GameObject.Find(Root + "NoAdWindow"));
            // View2 grants a 7-day limit; the range from 6.9 to 7 days in ticks allows for time
            // passing since the purchase.
            Assert.InRange(NoAdsMgr.Instance.GetLimitTime(), System.TimeSpan.FromDays(6.9).Ticks, System.TimeSpan.FromDays(7).Ticks);
            // Running one second past the interstitial interval shows that no interstitial ad
            // window opens while no-ads is active.
            Engine.Run(GlobalData.GameBase.interADTime + 1);
            Assert.Null(GameObject.Find(Root + "InterADWindow"));

            Open(Path.NoAdPlusWindow);
            // The plus window shows a limit time because basic no-ads is already owned.
            Assert.NotNull(GameObject.Find(Root + "NoAdPlusWindow/LimitTime"));
            Click("NoAdPlusWindow/BtnBuy");
            Engine.Run(2.5f);
            // This first plus click had no readied purchase, so plus stays off.
            Assert.False(NoAdsMgr.Instance.IsPlus);
            PayNext();
            Click("NoAdPlusWindow/BtnBuy");
            Engine.Run(2.5f);
            Assert.NotNull(GameObject.Find(Root + "NoAdPlusWindow/Activated"));
            Assert.Null(GameObject.Find(Root + "NoAdPlusWindow/BtnBuy"));

            Engine.Quit();
            // Rebooting from the save checks that both no-ads and plus were stored.
            Game.Boot(save);
            Assert.True(NoAdsMgr.Instance.CanUse());
            Assert.True(NoAdsMgr.Instance.IsPlus);
        }

        [Fact]
        public void A_shop_item_adds_its_diamonds_or_tickets_once_and_only_when_paid()
        {
            string save = Game.Boot();
            // Every later diamond check is relative to this starting balance.
            double diamonds = CurrencyMgr.Instance.Diamond;
            Open(Path.ShopWindow);
            Click(ShopRow("IAPPanel", 0));
            Assert.Equal("Purchase failed", WaitText());
            Engine.Run(2.5f);
            Assert.Null(GameObject.Find(Root + "IAPWaitWindow"));
            Assert.Equal(diamonds, CurrencyMgr.Instance.Diamond);

            PayNext();
            Click(ShopRow("IAPPanel", 0));
            // Closing the wait window by hand does not stop the grant: diamonds still rise by 100.
            Click("IAPWaitWindow/BtnClose");
            Engine.Run(3);
            Assert.Equal(diamonds + 100, CurrencyMgr.Instance.Diamond);

            PayNext();
            Click(ShopRow("AdTicketPanel", 0));
            Engine.Run(3);
            Assert.Equal(5, NoAdsMgr.Instance.ADTicketCount);
            // The panel's count label follows the ticket total.
            Assert.Equal("5", GameObject.Find(Root + "ShopWindow/AdTicketPanel/TxtTicketCount").GetComponent<Text>().text);

            // A second ticket click without PayNext leaves the count at 5.
            Click(ShopRow("AdTicketPanel", 0));
            Engine.Run(3);
            Assert.Equal(5, NoAdsMgr.Instance.ADTicketCount);
            PayNext();
            Click(ShopRow("IAPPanel", 2));
            Engine.Run(3);
            Engine.Quit();
            Game.Boot(save);
            Assert.Equal(diamonds + 100, CurrencyMgr.Instance.Diamond);
            Assert.Equal(5, NoAdsMgr.Instance.ADTicketCount);
            // The offline-manager reward is stored in PlayerPrefs under the enum's name, with 1
            // after one purchase.
            Assert.Equal(1, PlayerPrefs.GetInt(IAPRewardType.OfflineManager.ToString(), 0));
        }

        [Fact]
        public void A_time_warp_gives_its_hours_of_income_for_its_diamonds_and_nothing_when_too_few()
        {
            Game.Boot();
            Open(Path.ShopWindow);
            double income = MachineMgr.Instance.GetSecondIncome();
            double coins = CurrencyMgr.Instance.GetCoin();
            Assert.True(income > 0);
            // Engine.Click is called directly because, with too few diamonds, the click need not
            // register; coins must not change either way.
            Engine.Click(ShopRow("TimeWarpPanel", 0));
            Assert.Equal(coins, CurrencyMgr.Instance.GetCoin());

            // Adding the difference sets the balance to exactly 30: a balance of 50 adds -20.
            CurrencyMgr.Instance.AddDiamond(30 - CurrencyMgr.Instance.Diamond);
            Click(ShopRow("TimeWarpPanel", 0));
            // A warp costs 20 diamonds and pays 3600 s of income: at 2.5 coins per second that is
            // 9000 coins, and 30 - 20 leaves 10 diamonds.
            Assert.Equal(coins + 3600 * income, CurrencyMgr.Instance.GetCoin());
            Assert.Equal(10, CurrencyMgr.Instance.Diamond);
            Engine.Click(ShopRow("TimeWarpPanel", 0));
            // With 10 diamonds left, a second warp is refused.
            Assert.Equal(10, CurrencyMgr.Instance.Diamond);
        }
    }
}
