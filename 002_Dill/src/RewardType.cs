// Token: 0x02000030 RID: 48
public enum RewardType
{
	// Token: 0x040000BB RID: 187
	Coin,
	// Token: 0x040000BC RID: 188
	Diamond,
	// Token: 0x040000BD RID: 189
	Item,
	// Token: 0x040000BE RID: 190
	Chest
}
