// Token: 0x020000E4 RID: 228
public enum SandDataType
{
	// Token: 0x04000555 RID: 1365
	ExcavatorCount,
	// Token: 0x04000556 RID: 1366
	ExcavatorSpeed,
	// Token: 0x04000557 RID: 1367
	ExcavatorCapacity,
	// Token: 0x04000558 RID: 1368
	TruckCount
}
