/*
 * Builds one shop row for each entry in ChestMgr's chestInfoDic and, once a second, updates the
 * countdown on the free chest's row.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dill.PlayingUI
{
    public class ChestPanel : ShopGroupPanel
    {
        private Transform itemParent;
        private ChestView freeChest;
        private float curTime, refreshTime;

        /// <summary>
        /// One row a chest kind, copied from itemPrefab under ItemParent.
        /// </summary>
        public override void Init()
        {
            itemParent = transform.Find("ItemParent");
            viewList = new List<GroupItemView>();
            foreach (ChestInfo chestInfo in ChestMgr.Instance.chestInfoDic.Values)
            {
                // Each copy goes under ItemParent, is named after its rarity and set active. Init
                // runs before SetChestData because SetChestData writes to the components Init
                // finds.
                GameObject go = Instantiate(itemPrefab, itemParent);
                go.name = chestInfo.refChest.ChestRarity.ToString();
                go.SetActive(true);
                ChestView view = new ChestView();
                view.Init(go);
                view.SetChestData(chestInfo);
                viewList.Add(view);
                // If several chests have Free rarity, the last one wins. Update and
                // RefreshFreeChest both use freeChest, so one must exist.
                if (chestInfo.refChest.ChestRarity == ChestRarity.Free)
                    freeChest = view;
            }
            refreshTime = 1f;
        }

        public override void RefreshList()
        {
            base.RefreshList();
        }
        private void Update()
        {
            curTime += Time.deltaTime;
            if (curTime < refreshTime)
                return;
            curTime = 0;
            // Only the countdown updates here. ChestView.RefreshTime also asks ChestMgr to check
            // the time once the countdown reaches zero.
            freeChest.RefreshTime();
        }
        public void RefreshFreeChest()
        {
            freeChest.Refresh();
        }
    }
}
