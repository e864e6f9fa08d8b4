using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    /// <summary>
    /// Shop list of ad tickets; the ticket count text is refreshed separately from the list.
    /// </summary>
    public class AdTicketPanel : ShopGroupPanel
    {
        private Text txtTicketCount;

        public override void Init()
        { }

        public override void RefreshList()
        { }

        /// <summary>
        /// Public so that only the count can be refreshed without rebuilding the list.
        /// </summary>
        public void RefreshCount()
        {
            txtTicketCount.text = NoAdsMgr.Instance.ADTicketCount.ToString();
        }
    }
}
