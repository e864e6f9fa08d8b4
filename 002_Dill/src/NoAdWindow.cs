public class NoAdWindow : BaseWindowWrapper<NoAdWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private System.Collections.Generic.List<IAPData> iapList; // 0x28
    private System.Collections.Generic.List<NoAdLimitView> viewList; // 0x2C
    // Methods
    protected override void InitCtrl() { }
    protected override void OnPreOpen() { }
    protected override void OnOpen() { }
    protected override void InitMsg() { }
    protected override void ClearMsg() { }
    /// <summary>
    /// Arguments arrive untyped, so their count, order and types must match what the sender posts.
    /// </summary>
    private void RemoveAd(object[] objs) { }
    private void OnCloseClick() { }
    private void RefreshList() { }
}
