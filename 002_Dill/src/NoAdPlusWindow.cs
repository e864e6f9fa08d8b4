public class NoAdPlusWindow : BaseWindowWrapper<NoAdPlusWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private UnityEngine.UI.Button btnBuy; // 0x28
    private UnityEngine.UI.Text txtCost; // 0x2C
    private UnityEngine.Animator animIcon; // 0x30
    private UnityEngine.Transform activatedTr; // 0x34
    private IAPData iapData; // 0x38
    private int closeCount; // 0x3C
    private UnityEngine.Transform limitTime; // 0x40
    private UnityEngine.UI.Text txtLimitTime; // 0x44
    private RemoveADType removeADType; // 0x48
    private float curCheckTime; // 0x4C
    private float checkTime; // 0x50
    // Methods
    protected override void InitCtrl() { }
    protected override void OnPreOpen() { }
    protected override void OnOpen() { }
    protected override void OnClose() { }
    protected override void InitMsg() { }
    protected override void ClearMsg() { }
    private void OnCloseClick() { }
    private void OnBuyClick() { }
    private void CallBack(bool success) { }
    private void Update() { }
    private void RefreshBtn() { }
    private void RefreshLimitTime() { }
}
