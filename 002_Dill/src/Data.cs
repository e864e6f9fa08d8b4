/// <summary>
/// Unlock rules. Nothing in the build locks a mission group: each depends on UnLockType.None,
/// which is always unlocked.
/// </summary>
public static class Data
{
	public static UnLockType GetMissionDependUnlockType(int groupIndex)
	{
		return UnLockType.None;
	}

	public static bool IsUnlock(UnLockType type, int id)
	{
		return type == UnLockType.None;
	}
}
