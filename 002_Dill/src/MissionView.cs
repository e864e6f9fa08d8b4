using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a component, so Unity calls none of its methods; its owner must call SetData
/// and ClearData.
/// </summary>
public class MissionView
{
    // Fields
    public UnityEngine.GameObject go; // 0x8
    private UnityEngine.UI.Text txtDesc; // 0xC
    private UnityEngine.UI.Image imgIcon; // 0x10
    private UnityEngine.UI.Image imgFill; // 0x14
    private UnityEngine.UI.Text txtFill; // 0x18
    private UnityEngine.UI.Text txtReward; // 0x1C
    private UnityEngine.UI.Image imgBtnComplete; // 0x20
    private UnityEngine.UI.Text txtBtnComplete; // 0x24
    private UnityEngine.UI.Button btnComplete; // 0x28
    private UnityEngine.UI.Image imgMask; // 0x2C
    public MissionInfo missionInfo; // 0x30
    public DG.Tweening.Tweener tweener; // 0x34
    private float offsetBgX; // 0x38
    public bool refreshX; // 0x3C
    // Methods
    /// <summary>
    /// The row's children: TxtDesc, ImgIcon, ImgFill, TxtFill, TxtReward, BtnComplete (with
    /// TxtBtnComplete) and ImgMask.
    /// </summary>
    public void Init(GameObject _go)
    {
        go = _go;
        Transform tr = go.transform;
        txtDesc = tr.Find("TxtDesc").GetComponent<Text>();
        imgIcon = tr.Find("ImgIcon").GetComponent<Image>();
        imgFill = tr.Find("ImgFill").GetComponent<Image>();
        txtFill = tr.Find("TxtFill").GetComponent<Text>();
        txtReward = tr.Find("TxtReward").GetComponent<Text>();
        imgBtnComplete = tr.Find("BtnComplete").GetComponent<Image>();
        txtBtnComplete = tr.Find("BtnComplete/TxtBtnComplete").GetComponent<Text>();
        btnComplete = tr.Find("BtnComplete").GetComponent<Button>();
        imgMask = tr.Find("ImgMask").GetComponent<Image>();
        btnComplete.onClick.AddListener(OnCompleteClick);
    }
    public void SetData(MissionInfo _missionInfo)
    {
        missionInfo = _missionInfo;
        Refresh();
    }
    public void ClearData()
    {
        go.SetActive(false);
        missionInfo = null;
    }
    /// <summary>
    /// Only a finished mission (Completing) can be claimed; a claimed one is masked.
    /// </summary>
    public void Refresh()
    {
        go.SetActive(true);
        double cur = MissionMgr.Instance.GetCurrentNum(missionInfo);
        txtDesc.text = missionInfo.GetDesc();
        imgIcon.sprite = ResourceManager.Instance.GetSprite(missionInfo.missionData.missionIcon);
        imgFill.fillAmount = (float)(cur / missionInfo.TargetValue);
        txtFill.text = cur + "/" + missionInfo.TargetValue;
        txtReward.text = StaticConstants.money + CoreUtils.formatter(missionInfo.Reward);
        btnComplete.interactable = missionInfo.MissionState == MissionState.Completing;
        txtBtnComplete.text = missionInfo.IsComplete() ? "Claimed" : "Claim";
        imgMask.gameObject.SetActive(missionInfo.IsComplete());
    }
    private void OnCompleteClick()
    {
        MissionMgr.Instance.MissionComplete(missionInfo);
    }
    /// <summary>
    /// The window calls it for the row at _index when progress changes.
    /// </summary>
    public void CheckComplete(int _index)
    {
        if (missionInfo != null)
            Refresh();
    }
}
