// Token: 0x02000050 RID: 80
public enum RigState
{
	// Token: 0x0400015A RID: 346
	Idle,
	// Token: 0x0400015B RID: 347
	ToSand,
	// Token: 0x0400015C RID: 348
	StartDig,
	// Token: 0x0400015D RID: 349
	Digging,
	// Token: 0x0400015E RID: 350
	StopDig,
	// Token: 0x0400015F RID: 351
	ToStation,
	// Token: 0x04000160 RID: 352
	Unloading
}
