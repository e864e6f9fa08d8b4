// Token: 0x020000E0 RID: 224
public enum ResearchState
{
	// Token: 0x04000536 RID: 1334
	Lock,
	// Token: 0x04000537 RID: 1335
	CanUnlock,
	// Token: 0x04000538 RID: 1336
	Researching,
	// Token: 0x04000539 RID: 1337
	ResearchComplete,
	// Token: 0x0400053A RID: 1338
	Unlock
}
