/// <summary>
/// Which groups the mission list holds besides the current world's (MissionMgr.GetInfoList).
/// </summary>
public enum MissionKind
{
	ALL,
	OFFICE,
	HOME
}
