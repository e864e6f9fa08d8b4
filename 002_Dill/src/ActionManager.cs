/// <summary>
/// Economy actions of the effects: a gain is credited as coins; coins landing on the counter are
/// counted.
/// </summary>
public class ActionManager : Singleton<ActionManager>
{
    public int moneyFallCount;

    public void CallGain(double gain)
    {
        CurrencyMgr.Instance.AddCoin(gain);
    }

    public void CallMoneyFall()
    {
        moneyFallCount++;
    }
}
