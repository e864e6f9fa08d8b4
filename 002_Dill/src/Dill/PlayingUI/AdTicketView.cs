/*
 * One ad-ticket pack row: it shows its IAPData and, after a successful purchase, adds its tickets
 * and announces the new total.
 */
using UnityEngine;

namespace Dill.PlayingUI
{
    public class AdTicketView : GroupItemView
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
            // A pack of 5 tickets shows x5, and the price gets a $ prefix.
            txtMul.text = "x" + iapData.rewardNum;
            txtCost.text = "$" + iapData.price;
        }

        public override void OnClick()
        {
            IAPManager.Instance.OnBuy(iapData.id, Callback);
        }

        private void Callback(bool success)
        {
            // Tickets are added only for a purchase that went through.
            if (!success)
                return;
            // With 3 tickets and a pack of 5, the count becomes 8 and the ADTicketCountChange
            // message carries 8.
            NoAdsMgr.Instance.ADTicketCount += iapData.rewardNum;
            Send.SendMsg(SendType.ADTicketCountChange, NoAdsMgr.Instance.ADTicketCount);
        }
    }
}
