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
    protected override void InitCtrl() { }
    protected override void OnPreOpen() { }
    protected override void OnOpen() { }
    protected override void InitMsg() { }
    protected override void ClearMsg() { }
    /// <summary>
    /// The compiler does not check the argument array, so its element count, order and types must
    /// match what the sender posts.
    /// </summary>
    private void MissionValueChange(object[] objs) { }
    private void MissionComplete(object[] objs) { }
    private void MissionChange(object[] objs) { }
    private void OnCloseClick() { }
    private void OnCollectClick() { }
    private void OnADClick() { }
    private void SuccessAD() { }
    /// <summary>
    /// The default false means a call without an argument is handled as the non-ad path.
    /// </summary>
    private void GetReward(bool isAD = false) { }
    private void RefreshList() { }
    private void RefreshUI() { }
    public void CheckAnim() { }
}
