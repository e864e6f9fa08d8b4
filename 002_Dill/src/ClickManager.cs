/// <summary>
/// Guide triggers: the last one fired.
/// </summary>
public class ClickManager : Singleton<ClickManager>
{
    public string lastTrigger;

    public void CheckTrigger(string trigger)
    {
        lastTrigger = trigger;
    }
}
