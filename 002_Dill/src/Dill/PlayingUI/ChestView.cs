using System;
using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    /// <summary>
    /// One chest entry with an open button, a lock countdown and an ad button proxy.
    /// </summary>
    public class ChestView : GroupItemView
    {
        private Button btnOpen;
        private Image imgBtnIcon;
        private Transform timeLock;
        private Text txtLockTime;
        private ChestInfo chestInfo;
        private Text txtCash;
        private Text txtCard;
        private ADBtnProxy adBtn;
        /// <summary>
        /// The row's shop button (ImgShop) buys the chest with diamonds; BtnOpen opens a free or an
        /// owned chest; BtnAD opens one for a watched ad.
        /// </summary>
        public override void Init(GameObject _go)
        {
            base.Init(_go);
            btnOpen = go.transform.Find("BtnOpen").GetComponent<Button>();
            imgBtnIcon = btnOpen.GetComponent<Image>();
            timeLock = go.transform.Find("TimeLock");
            txtLockTime = timeLock.Find("TxtLockTime").GetComponent<Text>();
            txtCash = go.transform.Find("TxtCash").GetComponent<Text>();
            txtCard = go.transform.Find("TxtCard").GetComponent<Text>();
            adBtn = go.transform.Find("BtnAD").GetComponent<ADBtnProxy>();
            btnOpen.onClick.AddListener(OnOpenClick);
            adBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (AdManager.Instance.IsVideoAdReady())
                    AdManager.Instance.ShowVideoAd(watched => { if (watched) SuccessAD(); });
            });
        }

        public void SetChestData(ChestInfo _chestInfo)
        {
            chestInfo = _chestInfo;
            txtTitle.text = chestInfo.refChest.ChestRarity.ToString();
            imgIcon.sprite = ResourceManager.Instance.GetSprite(chestInfo.refChest.IconStr);
            Refresh();
        }

        public override void Refresh()
        {
            bool free = chestInfo.refChest.ChestRarity == ChestRarity.Free;
            bool hasFree = free && ChestMgr.Instance.FreeCount != 0;
            txtMul.text = free ? (hasFree ? "x" + ChestMgr.Instance.FreeCount : "") : (chestInfo.ChestCount > 0 ? "x" + chestInfo.ChestCount : "");
            txtCash.text = chestInfo.GetCash().ToString("F0");
            txtCard.text = "x" + chestInfo.refChest.CardCount;
            txtCost.text = chestInfo.refChest.BaseCost.ToString();
            button.gameObject.SetActive(!free);
            btnOpen.gameObject.SetActive(hasFree || chestInfo.ChestCount > 0);
            adBtn.gameObject.SetActive(free && !hasFree);
            timeLock.gameObject.SetActive(free && !hasFree);
        }

        /// <summary>
        /// Public so that the countdown can be updated without a full Refresh; once it runs out,
        /// the free chests refill.
        /// </summary>
        public void RefreshTime()
        {
            TimeSpan time = ChestMgr.Instance.GetRefreshTime();
            if (time.Ticks <= 0)
                ChestMgr.Instance.CheckTime();
            txtLockTime.text = time.Ticks > 0 ? time.ToString(@"hh\:mm\:ss") : "";
        }

        /// <summary>
        /// Buys one chest with diamonds and opens it; too few diamonds changes nothing.
        /// </summary>
        public override void OnClick()
        {
            if (CurrencyMgr.Instance.Diamond < chestInfo.refChest.BaseCost)
                return;
            CurrencyMgr.Instance.AddDiamond(-chestInfo.refChest.BaseCost);
            ChestMgr.Instance.AddChest(chestInfo.refChest.ChestRarity);
            OnOpenClick();
        }

        /// <summary>
        /// Reached only through the ad button proxy, and kept apart from the plain OnClick path.
        /// </summary>
        private void SuccessAD()
        {
            ChestMgr.Instance.AddChest(chestInfo.refChest.ChestRarity);
            OnOpenClick();
        }

        /// <summary>
        /// Opens an owned chest, else a free one while any is left, and shows the rewards.
        /// </summary>
        private void OnOpenClick()
        {
            if (chestInfo.ChestCount > 0)
                chestInfo.ChestCount--;
            else if (chestInfo.refChest.ChestRarity == ChestRarity.Free && ChestMgr.Instance.FreeCount != 0)
                ChestMgr.Instance.GetFreeChest();
            else
                return;
            UIManager.Instance.Open(Path.ChestWindow, LayerEnum.WindowLayer, chestInfo.refChest, chestInfo.Open());
            Refresh();
        }
    }
}
