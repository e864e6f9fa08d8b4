/// <summary>
/// Game-wide settings; missionType picks the groups the mission list holds.
/// </summary>
public class DHG : GlobalSingleton<DHG>
{
	public MissionKind missionType;
}
