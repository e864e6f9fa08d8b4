// Token: 0x0200007A RID: 122
public enum RandomRewardType
{
	// Token: 0x040002B3 RID: 691
	Diamond
}
