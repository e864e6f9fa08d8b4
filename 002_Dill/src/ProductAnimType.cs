// Token: 0x0200011C RID: 284
public enum ProductAnimType
{
	// Token: 0x04000645 RID: 1605
	Unload,
	// Token: 0x04000646 RID: 1606
	SpawnSand,
	// Token: 0x04000647 RID: 1607
	StopSpawn,
	// Token: 0x04000648 RID: 1608
	EndUnload
}
