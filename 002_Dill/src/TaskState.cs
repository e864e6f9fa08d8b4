// Token: 0x0200002E RID: 46
public enum TaskState
{
	// Token: 0x040000B4 RID: 180
	Doing,
	// Token: 0x040000B5 RID: 181
	Complete
}
