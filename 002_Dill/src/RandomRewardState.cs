// Token: 0x0200007B RID: 123
public enum RandomRewardState
{
	// Token: 0x040002B5 RID: 693
	Idle,
	// Token: 0x040002B6 RID: 694
	CoolDown,
	// Token: 0x040002B7 RID: 695
	Show
}
