// Token: 0x0200013E RID: 318
public enum UpgradeBtnType
{
	// Token: 0x04000712 RID: 1810
	Upgrade,
	// Token: 0x04000713 RID: 1811
	Manager
}
