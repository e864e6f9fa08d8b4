// Token: 0x0200008C RID: 140
public enum ShipState
{
	// Token: 0x04000337 RID: 823
	Idle,
	// Token: 0x04000338 RID: 824
	ToFinal,
	// Token: 0x04000339 RID: 825
	ToStart
}
