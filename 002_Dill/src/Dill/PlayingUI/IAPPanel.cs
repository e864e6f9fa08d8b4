using System.Collections.Generic;
using UnityEngine;

namespace Dill.PlayingUI
{
    /// <summary>
    /// Shop list of in-app purchase offers.
    /// </summary>
    public class IAPPanel : ShopGroupPanel
    {
        /// <summary>
        /// One row a diamond pack, the offline manager and the marketing expert (no-ads and tickets
        /// are sold elsewhere).
        /// </summary>
        public override void Init()
        {
            viewList = new List<GroupItemView>();
            foreach (IAPData data in IAPManager.Instance.IAPList)
            {
                if (data.rewardType != IAPRewardType.Diamond && data.rewardType != IAPRewardType.OfflineManager && data.rewardType != IAPRewardType.MarketingExpert)
                    continue;
                IAPView view = new IAPView();
                view.SetIAPData(data);
                viewList.Add(view);
            }
            base.Init();
        }
        public override void RefreshList()
        {
            base.RefreshList();
        }
    }
}
