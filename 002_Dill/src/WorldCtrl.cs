/*
 * Controls the shared scene root for both worlds: it shows the first world's model and the gold
 * statue and starts a battle's actors. Init registers three event listeners, which OnDestroy
 * removes, and caches the statue and the two unlock panels. StartBattle spawns the factory, truck,
 * water-ship and excavator controllers, resets the camera, and records sand levels. Those levels
 * later enable RefreshUnlockUI, which opens the truck or excavator unlock panel when a sand level
 * reaches a world's threshold.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 世界控制，第一个世界和第二个世界
/// </summary>
public class WorldCtrl : SingletonMonoBehavior<WorldCtrl>
{
    private GameObject worldGo;
    private Transform goldStatue;
    private UpgradeUnlockUI truckUnlockUI, excavatorUnlockUI;

    /// <summary>
    /// Stays null until StartBattle fills it. Its keys are the sand types RefreshUnlockUI walks.
    /// </summary>
    Dictionary<SandDataType, int> typeLvDic;

    public void Init()
    {
        // Listeners are added before the Find calls, so an event fired during Init would reach
        // fields that are still unset.
        InitMsg();
        worldGo = transform.Find("GameModel/World_1").gameObject;
        goldStatue = transform.Find("GameModel/World_1/tyyes/GameObject");
        truckUnlockUI = transform.Find("GameModel/MMBase_alare/UnlockTruck").GetComponent<UpgradeUnlockUI>();
        excavatorUnlockUI = transform.Find("GameModel/MMBase_alare/UnlockExca").GetComponent<UpgradeUnlockUI>();

        ShowGoldStatue();
    }

    void OnDestroy()
    {
        ClearMsg();
    }

    #region 初始化信息监听

    private void InitMsg()
    {
        EventCenter.AddListener(GameEvent.WorldChange.ToString(), WorldChange);
        EventCenter.AddListener(GameEvent.ShowGoldStatue.ToString(), ShowGoldStatue);
        EventCenter.AddListener(GameEvent.SandUpgrade.ToString(), SandUpgrade);
    }

    private void ClearMsg()
    {
        EventCenter.RemoveListener(GameEvent.WorldChange.ToString(), WorldChange);
        EventCenter.RemoveListener(GameEvent.ShowGoldStatue.ToString(), ShowGoldStatue);
        EventCenter.RemoveListener(GameEvent.SandUpgrade.ToString(), SandUpgrade);
    }

    #endregion 初始化信息监听

    #region 世界变化

    /// <summary>
    /// 世界变化
    /// </summary>
    private void WorldChange(params object[] objs)
    {
        // The model is shown or hidden first, then the statue is set for the new world state.
        SpawnModel();
        ShowGoldStatue();
    }

    /// <summary>
    /// 显示金色雕塑
    /// </summary>
    private void ShowGoldStatue(params object[] objs)
    {
        // Shown only in world state 0 once the guild level is above 3.
        if (GlobalData.Character.worldState == 0 && GlobalData.Guild.guildLv > 3)
            goldStatue.SetActive(true);
        else
            goldStatue.SetActive(false);
    }

    private void SandUpgrade(params object[] objs)
    {
        RefreshUnlockUI();
    }

    #endregion 世界变化

    public void SpawnModel()
    {
        int tempInt = GlobalData.Character.worldState;
        WorldDataBase wdb = GlobalConfig.worldDataBase.GetAsset(GlobalData.Character.worldLv);

        // World_1 is active only in world state 0.
        worldGo.SetActive(tempInt == 0);
    }

    public void StartBattle()
    {
        // Either lane controller may be missing, so each is spawned only when present; the
        // excavator controller is always spawned.
        FactoryCtrl.Instance.RefreshFactory(true);
        

        TruckCtrlView tempTruckCtrlView = OperationCenter.Instance.truckCtrl;
        if (tempTruckCtrlView != null)
        {
            tempTruckCtrlView.Spawn(0);
        }
        tempTruckCtrlView = OperationCenter.Instance.waterShipCtrl;
        if (tempTruckCtrlView != null)
        {
            tempTruckCtrlView.Spawn(0);
        }
        OperationCenter.Instance.excaCtrl.Spawn(this, 0);
        OperationCenter.Instance.exCamera.m_updateCamera = true;
        OperationCenter.Instance.InitProgress();
        UIManager.Instance.ShowUI(UIType.SceneMask, false);

        if (GlobalData.Character.curWorldState == 1)
        {
            // The second world starts with the camera at the origin, facing world forward.
            OperationCenter.Instance.exCamera.transform.position = Vector3.zero;
            OperationCenter.Instance.exCamera.transform.forward = Vector3.forward;
        }

        // Records levels for sand items 1 to 4 (RefSand Index) at battle start. Until then,
        // RefreshUnlockUI does nothing.
        typeLvDic = new Dictionary<SandDataType, int>();
        for (int i = 1; i < 5; i++)
        {
            SandData sandData = GlobalData.GetSandData(i);
            typeLvDic.Add((SandDataType)i, sandData.level);
        }
    }

    private void ShowGoldStatue(bool unlock = false)
    {
        // A running guide hides the statue and skips the unlock check.
        if (FirstPanel.Guide.GuideUtil.IsGuideShowing())
        {
            goldStatue.SetActive(false);
            return;
        }

        // On the way to battle, the statue plays its "iden" animation under the scene mask.
        // CameraCallback then restores the camera and lifts the mask after 2 seconds, and the
        // unlock check is skipped.
        if (GameManager.Instance.isToBattle)
        {
            Animator ani = goldStatue.GetComponent<Animator>();
            UIManager.Instance.ShowUI(UIType.SceneMask, true);
            ani.Play("iden");
            Invoke(nameof(CameraCallback), 2f);
            return;
        }

        if (GlobalData.Character.worldState == 0 && GlobalData.Guild.guildLv > 3)
            goldStatue.SetActive(true);
        else
            goldStatue.SetActive(false);

        RefreshUnlockUI();
    }

    private void CameraCallback()
    {
        OperationCenter.Instance.cameraEyePos = OperationCenter.Instance.initCameraEyePos;
        OperationCenter.Instance.cameraLookAt = OperationCenter.Instance.initCameraLookAt;
        OperationCenter.Instance.exCamera.transform.position = OperationCenter.Instance.initCameraEyePos;
        OperationCenter.Instance.exCamera.transform.forward = OperationCenter.Instance.initCameraLookAt;
        UIManager.Instance.ShowUI(UIType.SceneMask, false);
    }

    private void RefreshUnlockUI()
    {
        if (typeLvDic == null)
            return;

        foreach (var item in typeLvDic)
        {
            // The data passed to the panel is always sand item 3, whichever key is checked.
            SandData data = GlobalData.GetSandData(3);
            SandData dataOld = GlobalData.GetSandData((int)item.Key);

            // A level equal to the first world entry's threshold opens the truck panel, and one
            // equal to the second entry's threshold opens the excavator panel. A key matching the
            // first skips the second.
            if (dataOld.level == GlobalConfig.worldDataBase.DataList[0].minSandNumLv)
            {
                ShowUnlockUI(truckUnlockUI, data);
                continue;
            }

            if (dataOld.level == GlobalConfig.worldDataBase.DataList[1].minSandNumLv)
            {
                ShowUnlockUI(excavatorUnlockUI, data);
                continue;
            }
        }
    }

    private void ShowUnlockUI(UpgradeUnlockUI unlockUI, SandData data)
    {
        // A panel that is already open is left as it is.
        if (unlockUI.gameObject.activeSelf)
            return;

        // Shows only in world state 0 once that level reaches GameBoxUnlockLevel. SetView runs
        // even when the panel stays hidden.
        unlockUI.gameObject.SetActive(data.level >= GlobalData.GameBoxUnlockLevel && GlobalData.Character.worldState == 0);
        unlockUI.SetView(UpgradeType.Goods, 1);
    }
}
