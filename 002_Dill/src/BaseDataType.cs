/// <summary>
/// What a mission's reward data is: nothing, or the manager card of world 0, 1 or 2.
/// </summary>
public enum BaseDataType
{
	NONE,
	MANAGER,
	OFFICE_MGR,
	HOME_MGR
}
