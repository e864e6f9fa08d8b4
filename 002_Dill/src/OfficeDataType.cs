// Token: 0x020000D4 RID: 212
public enum OfficeDataType
{
	// Token: 0x040004DA RID: 1242
	TruckSpeed,
	// Token: 0x040004DB RID: 1243
	BrickPrice,
	// Token: 0x040004DC RID: 1244
	ForkliftSpeed
}
