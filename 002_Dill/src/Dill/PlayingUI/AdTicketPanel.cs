/*
 * Lists the ad-ticket packs for sale and the player's current ticket count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    public class AdTicketPanel : ShopGroupPanel
    {
        private Text txtTicketCount;

        /// <summary>
        /// One row a ticket pack.
        /// </summary>
        public override void Init()
        {
            txtTicketCount = transform.Find("TxtTicketCount").GetComponent<Text>();
            viewList = new List<GroupItemView>();
            // Only packs whose reward type is AdTicket get a row. Each row holds its IAPData and
            // is added to viewList before base.Init runs.
            foreach (IAPData data in IAPManager.Instance.IAPList.FindAll(x => x.rewardType == IAPRewardType.AdTicket))
            {
                AdTicketView view = new AdTicketView();
                view.SetIAPData(data);
                viewList.Add(view);
            }
            base.Init();
        }

        public override void RefreshList()
        {
            base.RefreshList();
            // The count is read from NoAdsMgr after the rows refresh.
            RefreshCount();
        }

        public void RefreshCount()
        {
            txtTicketCount.text = NoAdsMgr.Instance.ADTicketCount.ToString();
        }
    }
}
