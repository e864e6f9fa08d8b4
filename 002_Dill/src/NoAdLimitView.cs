/// <summary>
/// Plain class, not a component, so Unity calls none of its methods; its owner must call SetData
/// and ClearData.
/// </summary>
public class NoAdLimitView
{
    // Fields
    private UnityEngine.GameObject go; // 0x8
    private UnityEngine.UI.Text txtTime; // 0xC
    private UnityEngine.UI.Text txtDesc; // 0x10
    private UnityEngine.UI.Text txtCost; // 0x14
    private UnityEngine.UI.Button btnBuy; // 0x18
    private IAPData iapData; // 0x1C
    // Methods
    public void SetData(IAPData _iapData) { }
    public void ClearData() { }
    private void OnBuyClick() { }
    private void Callback(bool success) { }
}
