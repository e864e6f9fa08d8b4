// Token: 0x0200015A RID: 346
public enum ManagersBookPage
{
	// Token: 0x0400080D RID: 2061
	All,
	// Token: 0x0400080E RID: 2062
	Sand,
	// Token: 0x0400080F RID: 2063
	Office,
	// Token: 0x04000810 RID: 2064
	Machine,
	// Token: 0x04000811 RID: 2065
	AutoArea
}
