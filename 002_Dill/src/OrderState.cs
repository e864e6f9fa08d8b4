// Token: 0x020000D8 RID: 216
public enum OrderState
{
	// Token: 0x04000503 RID: 1283
	None,
	// Token: 0x04000504 RID: 1284
	Idle,
	// Token: 0x04000505 RID: 1285
	Doing,
	// Token: 0x04000506 RID: 1286
	Done,
	// Token: 0x04000507 RID: 1287
	OutTime
}
