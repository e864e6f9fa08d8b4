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
    public void SetData(MissionInfo _missionInfo) { }
    public void ClearData() { }
    public void Refresh() { }
    private void OnCompleteClick() { }
    public void CheckComplete(int _index) { }
}
