/// <summary>
/// Message names of the truck views; each is the SendType of the same name on the Send bus
/// (names without one have no sender).
/// </summary>
public enum MsgConst
{
    OfficeUpgrade,
    SandUpgrade,
    ShowAircraft,
    HideAircraft,
    GoldChange,
    UpgradeOfficeEffect,
    ResearchUnlock,
    TotalSpeedUp,
    LayoutRebuildOfficeTabel
}
