// Token: 0x020000C6 RID: 198
public enum ManagerCardType
{
	// Token: 0x04000470 RID: 1136
	Sand,
	// Token: 0x04000471 RID: 1137
	Office,
	// Token: 0x04000472 RID: 1138
	Machine,
	// Token: 0x04000473 RID: 1139
	AutoArea,
	EMPTY = -1
}
