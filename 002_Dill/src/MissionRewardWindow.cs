/// <summary>
/// Passes itself as the type argument of BaseWindowWrapper, so base members typed by that parameter
/// refer to this window type.
/// </summary>
public class MissionRewardWindow : BaseWindowWrapper<MissionRewardWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private UnityEngine.UI.Button btnAD; // 0x28
    private UnityEngine.UI.Button btnNothanks; // 0x2C
    private UnityEngine.UI.Text txtReward; // 0x30
    // Methods
    protected override void InitCtrl() { }
    protected override void OnPreOpen() { }
    protected override void OnOpen() { }
    protected override void InitMsg() { }
    protected override void ClearMsg() { }
    private void OnCloseClick() { }
    private void OnADClick() { }
    private void SuccessAD() { }
    private void Collect(int mul) { }
}
