/// <summary>
/// The world-side UI state: the building area looked at.
/// </summary>
public class InUIManager : Singleton<InUIManager>
{
    public BuildingArea nowTargetArea;
}
