using Dill.BaseData;
using Dill.Common;
using Dill.Data;
using Dill.Events;
using Dill.Unity;
using Game.ADSystem;
using Game.ADSystem.ADBtn;
using UnityEngine;

namespace Dill.PlayingUI
{
    /// <summary>
    /// The free chest is kept in its own field apart from the other list items, so it can be
    /// refreshed on its own.
    /// </summary>
    public class ChestPanel : ShopGroupPanel
    {
        private Transform itemParent;
        private ChestView freeChest;
        private float curTime, refreshTime;

        public override void Init()
        { }

        public override void RefreshList()
        { }
        private void Update()
        { }
        /// <summary>
        /// Public so that only the free chest is redrawn and the rest of the list stays as it is.
        /// </summary>
        public void RefreshFreeChest()
        { }
    }
}
