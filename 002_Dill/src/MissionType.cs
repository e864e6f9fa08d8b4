// Token: 0x020000CE RID: 206
public enum MissionType
{
	// Token: 0x040004B3 RID: 1203
	Null,
	// Token: 0x040004B4 RID: 1204
	ForkliftCapacity = 100,
	// Token: 0x040004B5 RID: 1205
	ExcavatorCapacity,
	// Token: 0x040004B6 RID: 1206
	ExcavatorSpeed,
	// Token: 0x040004B7 RID: 1207
	BrickPrice = 200,
	// Token: 0x040004B8 RID: 1208
	TruckSpeed,
	// Token: 0x040004B9 RID: 1209
	ForkliftSpeed,
	// Token: 0x040004BA RID: 1210
	ClickAcc = 300,
	// Token: 0x040004BB RID: 1211
	UpgradeManager,
	// Token: 0x040004BC RID: 1212
	NewManager,
	// Token: 0x040004BD RID: 1213
	OpenChest = 400,
	// Token: 0x040004BE RID: 1214
	UseTimeAcc,
	// Token: 0x040004BF RID: 1215
	MachineCapacity,
	// Token: 0x040004C0 RID: 1216
	EarnCash = 500,
	// Token: 0x040004C1 RID: 1217
	SpendCash,
	// Token: 0x040004C2 RID: 1218
	CompleteOrder,
	// Token: 0x040004C3 RID: 1219
	TruckCount = 600,
	// Token: 0x040004C4 RID: 1220
	ExcavatorCount,
	// Token: 0x040004C5 RID: 1221
	ForkliftCount,
	// No type; the kinds of mission groups (saved state is keyed by them); the strip's guide.
	EMPTY = Null,
	A = 700,
	B,
	C,
	CollectMissionWhole = 800
}
