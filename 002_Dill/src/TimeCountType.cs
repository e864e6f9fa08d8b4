// Token: 0x02000090 RID: 144
public enum TimeCountType
{
	// Token: 0x0400034D RID: 845
	Normal,
	// Token: 0x0400034E RID: 846
	Limit
}
