// Token: 0x02000032 RID: 50
public enum UnLockType
{
	// Token: 0x040000C4 RID: 196
	None,
	// Token: 0x040000C5 RID: 197
	Gold,
	// Token: 0x040000C6 RID: 198
	Task,
	// Token: 0x040000C7 RID: 199
	Diamond
}
