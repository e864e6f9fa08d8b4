using System;

// Token: 0x020000CF RID: 207
public enum MissionMethod
{
	// Token: 0x040004C7 RID: 1223
	Global,
	// Token: 0x040004C8 RID: 1224
	Single
}
