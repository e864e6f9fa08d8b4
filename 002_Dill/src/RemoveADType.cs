// Token: 0x02000194 RID: 404
public enum RemoveADType
{
	// Token: 0x040009A8 RID: 2472
	None,
	// Token: 0x040009A9 RID: 2473
	Limit,
	// Token: 0x040009AA RID: 2474
	Plus
}
