// Token: 0x020000E1 RID: 225
public enum ResearchSkillType
{
	// Token: 0x0400053C RID: 1340
	None,
	// Token: 0x0400053D RID: 1341
	UnlockProduct = 100,
	// Token: 0x0400053E RID: 1342
	TeleportationSpeed,
	// Token: 0x0400053F RID: 1343
	UnlockForklift,
	// Token: 0x04000540 RID: 1344
	ForkliftSpeed,
	// Token: 0x04000541 RID: 1345
	ForkliftLoadTime,
	// Token: 0x04000542 RID: 1346
	ForkliftCapacity,
	// Token: 0x04000543 RID: 1347
	CraneSpeed,
	// Token: 0x04000544 RID: 1348
	ProductSpeed,
	// Token: 0x04000545 RID: 1349
	UnlockTruck = 200,
	// Token: 0x04000546 RID: 1350
	TruckSpeed,
	// Token: 0x04000547 RID: 1351
	TruckLoadTime,
	// Token: 0x04000548 RID: 1352
	UnlockExcavator,
	// Token: 0x04000549 RID: 1353
	ExcavatorCapacity,
	// Token: 0x0400054A RID: 1354
	ExcavatorSpeed,
	// Token: 0x0400054B RID: 1355
	ExcavatorUnloadTime,
	// Token: 0x0400054C RID: 1356
	UnlockAutoArea = 300,
	// Token: 0x0400054D RID: 1357
	AutoAreaSpeed,
	// Token: 0x0400054E RID: 1358
	AutoAreaTeleportationSpeed,
	// Token: 0x0400054F RID: 1359
	AutoAreaCapacity
}
