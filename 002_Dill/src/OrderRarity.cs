// Token: 0x020000D9 RID: 217
public enum OrderRarity
{
	// Token: 0x04000509 RID: 1289
	Normal = 1,
	// Token: 0x0400050A RID: 1290
	Rarity,
	// Token: 0x0400050B RID: 1291
	Epic
}
