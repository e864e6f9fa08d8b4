using UnityEngine;

namespace Dill.PlayingUI
{
    /// <summary>
    /// An offer item bound to one IAPData record.
    /// </summary>
    public class IAPView : GroupItemView
    {
        private IAPData iapData;
        public override void Init(GameObject _go)
        {
            base.Init(_go);
        }

        public void SetIAPData(IAPData _iapData)
        {
            iapData = _iapData;
        }

        public override void Refresh()
        {
            txtTitle.text = iapData.desc;
            imgIcon.sprite = ResourceManager.Instance.GetSprite(iapData.iconStr);
            txtMul.text = "x" + iapData.rewardNum;
            txtCost.text = "$" + iapData.price;
        }

        public override void OnClick()
        {
            IAPManager.Instance.OnBuy(iapData.id, Callback);
        }
        /// <summary>
        /// Receives only a success flag from the purchase flow, with no failure detail.
        /// </summary>
        private void Callback(bool isSuccess)
        {
            // Granted only for a purchase that went through.
            if (!isSuccess)
                return;
            if (iapData.rewardType == IAPRewardType.Diamond)
                CurrencyMgr.Instance.AddDiamond(iapData.rewardNum);
            else
                // The offline manager and the marketing expert: owned from now on, kept under the reward's name.
                PlayerPrefs.SetInt(iapData.rewardType.ToString(), 1);
        }
    }
}
