// Token: 0x020000DF RID: 223
public enum ResearchType
{
	// Token: 0x04000527 RID: 1319
	ExpandProduction,
	// Token: 0x04000528 RID: 1320
	TeleportationAcceleration,
	// Token: 0x04000529 RID: 1321
	PowerModification,
	// Token: 0x0400052A RID: 1322
	SmartHoisting,
	// Token: 0x0400052B RID: 1323
	ExperiencedDriver,
	// Token: 0x0400052C RID: 1324
	ProductionAcceleration,
	// Token: 0x0400052D RID: 1325
	ForkliftLoad,
	// Token: 0x0400052E RID: 1326
	ModifiedCars,
	// Token: 0x0400052F RID: 1327
	DigSand,
	// Token: 0x04000530 RID: 1328
	TruckLoad,
	// Token: 0x04000531 RID: 1329
	ExcavatorLoad,
	// Token: 0x04000532 RID: 1330
	SmartMachine,
	// Token: 0x04000533 RID: 1331
	EfficientSandDig,
	// Token: 0x04000534 RID: 1332
	AutoAreaLoad
}
