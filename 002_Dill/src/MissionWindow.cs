using System.Collections.Generic;
using UnityEngine;

public class MissionWindow : BaseWindowWrapper<MissionWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private UnityEngine.Transform viewPrefab; // 0x28
    private System.Collections.Generic.List<MissionView> viewList; // 0x2C
    public bool inAnim; // 0x30
    private UnityEngine.UI.Text txtTotalReward; // 0x34
    private UnityEngine.UI.Button btnCollect; // 0x38
    private UnityEngine.UI.Button btnAD; // 0x3C
    // Methods
    protected override void InitCtrl()
    {
        btnClose.onClick.AddListener(OnCloseClick);
        btnCollect.onClick.AddListener(OnCollectClick);
        btnAD.onClick.AddListener(OnADClick);
        viewList = new List<MissionView>();
    }
    protected override void OnPreOpen()
    {
        RefreshList();
        RefreshUI();
    }
    protected override void OnOpen()
    {
        CheckAnim();
    }
    protected override void InitMsg()
    {
        Send.RegisterMsg(SendType.MissionValueChange, MissionValueChange);
        Send.RegisterMsg(SendType.MissionComplete, MissionComplete);
        Send.RegisterMsg(SendType.MissionChange, MissionChange);
    }
    protected override void ClearMsg()
    {
        Send.UnregisterMsg(SendType.MissionValueChange, MissionValueChange);
        Send.UnregisterMsg(SendType.MissionComplete, MissionComplete);
        Send.UnregisterMsg(SendType.MissionChange, MissionChange);
    }
    /// <summary>
    /// The compiler does not check the argument array, so its element count, order and types must
    /// match what the sender posts.
    /// </summary>
    private void MissionValueChange(object[] objs)
    {
        for (int i = 0; i < viewList.Count; i++)
            viewList[i].CheckComplete(i);
        RefreshUI();
    }
    /// <summary>
    /// objs[0] is the claimed MissionInfo.
    /// </summary>
    private void MissionComplete(object[] objs)
    {
        MissionView view = viewList.Find((MissionView v) => v.missionInfo == objs[0]);
        if (view != null)
            view.Refresh();
    }
    private void MissionChange(object[] objs)
    {
        RefreshList();
        RefreshUI();
    }
    private void OnCloseClick()
    {
        Close();
    }
    private void OnCollectClick()
    {
        GetReward(false);
    }
    private void OnADClick()
    {
        ADConst.ShowRewardBasedVideoAd((bool isSuccess) => {
            if (isSuccess)
                SuccessAD();
        }, "Mission");
    }
    private void SuccessAD()
    {
        GetReward(true);
    }
    /// <summary>
    /// The default false means a call without an argument is handled as the non-ad path.
    /// Claims every finished mission once (each pays its reward); after an ad the total is paid
    /// once more.
    /// </summary>
    private void GetReward(bool isAD = false)
    {
        int total = MissionMgr.TotalReward;
        foreach (MissionInfo info in MissionMgr.Instance.GetInfoList())
            MissionMgr.Instance.MissionComplete(info);
        if (isAD)
            CurrencyMgr.Instance.AddCoin(total);
    }
    /// <summary>
    /// One row per mission of the list, made from viewPrefab as Item0, Item1 … when missing.
    /// </summary>
    private void RefreshList()
    {
        List<MissionInfo> list = MissionMgr.Instance.GetInfoList();
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= viewList.Count)
            {
                MissionView view = new MissionView();
                GameObject go = Instantiate(viewPrefab.gameObject, viewPrefab.parent);
                go.name = "Item" + i;
                view.Init(go);
                viewList.Add(view);
            }
            viewList[i].SetData(list[i]);
        }
        for (int j = list.Count; j < viewList.Count; j++)
            viewList[j].ClearData();
    }
    private void RefreshUI()
    {
        txtTotalReward.text = StaticConstants.money + CoreUtils.formatter(MissionMgr.TotalReward);
        bool finished = MissionMgr.Instance.GetCurrentNum(MissionMgr.Instance.GetInfoList()) > 0;
        btnCollect.interactable = finished;
        btnAD.interactable = finished;
    }
    /// <summary>
    /// A row is animating while it holds a tween.
    /// </summary>
    public void CheckAnim()
    {
        inAnim = viewList.Exists((MissionView view) => view.tweener != null);
    }
}
