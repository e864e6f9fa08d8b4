using DarkUnderworldTools;
using Dill.BaseData;
using Dill.Common;
using Dill.Data;
using Dill.Function;
using Dill.Unity;
using Game.ADSystem.ADBtn;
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
        public override void Init(GameObject _go)
        { }

        public void SetChestData(ChestInfo _chestInfo)
        { }

        public override void Refresh()
        { }

        /// <summary>
        /// Public so that the countdown can be updated without a full Refresh.
        /// </summary>
        public void RefreshTime()
        { }

        public override void OnClick()
        { }

        /// <summary>
        /// Reached only through the ad button proxy, and kept apart from the plain OnClick path.
        /// </summary>
        private void SuccessAD()
        { }

        private void OnOpenClick()
        { }
    }
}
