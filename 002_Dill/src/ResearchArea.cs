// Token: 0x020000DE RID: 222
public enum ResearchArea
{
	// Token: 0x04000524 RID: 1316
	Factory,
	// Token: 0x04000525 RID: 1317
	Sand
}
