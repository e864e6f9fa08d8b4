using Common;
using Dill.BaseData;
using Dill.Common;
using Dill.Data;
using Dill.Events;
using Dill.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    /// <summary>
    /// Quick upgrade button for the manager card linked to the current mission.
    /// </summary>
    public class EasyUpgradePanel : MonoBehaviour
    {
        private Button button;
        private Image imgIcon;
        /// <summary>
        /// The card type and its data info are kept together and set through SetData.
        /// </summary>
        private ManagerCardType type;
        private BaseDataInfo dataInfo;
        private ParticleSystem psUpgrade;
        private MissionInfo missionInfo;

        public void InitCtrl()
        { }
        public void OnPreOpen()
        { }

        public void OnOpen()
        { }

        public void InitMsg()
        { }

        public void ClearMsg()
        { }
        /// <summary>
        /// Each of these handlers takes object[] to fit the event system's callback signature.
        /// </summary>
        private void CheckUpgrade(object[] objs)
        { }

        private void WorldChange(object[] objs)
        { }

        private void MissionValueChange(object[] objs)
        { }

        private void MissionChange(object[] objs)
        { }

        private void OnClick()
        { }

        private void RefreshData()
        { }

        private void SetData(ManagerCardType _type)
        { }

        /// <summary>
        /// Checking is split from RefreshUI so the upgrade state can be worked out before anything
        /// is drawn.
        /// </summary>
        private void CheckCanUpgrade()
        { }

        private void RefreshUI()
        { }
    }
}
