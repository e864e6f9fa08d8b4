// Token: 0x0200001B RID: 27
public enum VersionComparisonResult
{
	// Token: 0x0400005D RID: 93
	Lesser = -1,
	// Token: 0x0400005E RID: 94
	Equal,
	// Token: 0x0400005F RID: 95
	Greater
}
