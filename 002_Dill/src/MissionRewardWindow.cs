/// <summary>
/// Passes itself as the type argument of BaseWindowWrapper, so base members typed by that parameter
/// refer to this window type.
/// Offers a reward, opened with its amount (mArgs[2]): taken plain, or doubled after an ad.
/// </summary>
public class MissionRewardWindow : BaseWindowWrapper<MissionRewardWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private UnityEngine.UI.Button btnAD; // 0x28
    private UnityEngine.UI.Button btnNothanks; // 0x2C
    private UnityEngine.UI.Text txtReward; // 0x30
    private int reward;
    // Methods
    protected override void InitCtrl()
    {
        btnClose.onClick.AddListener(OnCloseClick);
        btnNothanks.onClick.AddListener(OnCloseClick);
        btnAD.onClick.AddListener(OnADClick);
    }
    protected override void OnPreOpen()
    {
        reward = (int)mArgs[2];
        txtReward.text = StaticConstants.money + CoreUtils.formatter(reward);
    }
    protected override void OnOpen() { }
    protected override void InitMsg() { }
    protected override void ClearMsg() { }
    private void OnCloseClick()
    {
        Collect(1);
    }
    private void OnADClick()
    {
        ADConst.ShowRewardBasedVideoAd((bool isSuccess) => {
            if (isSuccess)
                SuccessAD();
        }, "MissionReward");
    }
    private void SuccessAD()
    {
        Collect(2);
    }
    private void Collect(int mul)
    {
        CurrencyMgr.Instance.AddCoin(reward * mul);
        Close();
    }
}
