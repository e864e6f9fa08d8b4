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

        /// <summary>
        /// The main screen sets the panel up once it is added. Children: ImgIcon and PsUpgrade.
        /// </summary>
        public void InitCtrl()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(OnClick);
            imgIcon = transform.Find("ImgIcon").GetComponent<Image>();
            psUpgrade = transform.Find("PsUpgrade").GetComponent<ParticleSystem>();
        }
        /// <summary>
        /// Shows the panel again on the item named now (hidden when none is).
        /// </summary>
        public void OnPreOpen()
        {
            RefreshData();
        }

        public void OnOpen()
        { }

        public void InitMsg()
        {
            Send.RegisterMsg(SendType.GoldChange, CheckUpgrade);
            Send.RegisterMsg(SendType.WorldChange, WorldChange);
            Send.RegisterMsg(SendType.MissionValueChange, MissionValueChange);
            Send.RegisterMsg(SendType.MissionChange, MissionChange);
        }

        public void ClearMsg()
        {
            Send.UnregisterMsg(SendType.GoldChange, CheckUpgrade);
            Send.UnregisterMsg(SendType.WorldChange, WorldChange);
            Send.UnregisterMsg(SendType.MissionValueChange, MissionValueChange);
            Send.UnregisterMsg(SendType.MissionChange, MissionChange);
        }
        /// <summary>
        /// Each of these handlers takes object[] to fit the event system's callback signature.
        /// </summary>
        private void CheckUpgrade(object[] objs)
        {
            CheckCanUpgrade();
        }

        private void WorldChange(object[] objs)
        {
            RefreshData();
        }

        private void MissionValueChange(object[] objs)
        {
            RefreshData();
        }

        private void MissionChange(object[] objs)
        {
            RefreshData();
        }

        /// <summary>
        /// Upgrades the named item by one level when its cost can be paid; otherwise nothing.
        /// </summary>
        private void OnClick()
        {
            if (dataInfo == null)
                return;
            dataInfo.LvUp();
            RefreshData();
        }

        /// <summary>
        /// The item the first open mission names (MissionMgr.GetUpgradeTarget).
        /// </summary>
        private void RefreshData()
        {
            ManagerCardType _type;
            dataInfo = MissionMgr.Instance.GetUpgradeTarget(out _type, out missionInfo);
            SetData(_type);
        }

        private void SetData(ManagerCardType _type)
        {
            type = _type;
            // EMPTY: no mission names an item, so the button is hidden.
            gameObject.SetActive(type != ManagerCardType.EMPTY && dataInfo != null);
            CheckCanUpgrade();
            if (dataInfo != null)
                RefreshUI();
        }

        /// <summary>
        /// Checking is split from RefreshUI so the upgrade state can be worked out before anything
        /// is drawn.
        /// </summary>
        private void CheckCanUpgrade()
        {
            if (dataInfo == null)
                return;
            if (dataInfo.CanUpgrade())
                psUpgrade.Play();
            else
                psUpgrade.Stop();
        }

        private void RefreshUI()
        {
            imgIcon.sprite = ResourceManager.Instance.GetSprite(dataInfo.GetIconStr());
        }
    }
}
