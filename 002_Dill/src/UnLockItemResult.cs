// Token: 0x02000033 RID: 51
public enum UnLockItemResult
{
	// Token: 0x040000C9 RID: 201
	Unlocked,
	// Token: 0x040000CA RID: 202
	Fail,
	// Token: 0x040000CB RID: 203
	Success
}
