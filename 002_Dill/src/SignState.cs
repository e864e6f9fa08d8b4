// Token: 0x0200002F RID: 47
public enum SignState
{
	// Token: 0x040000B7 RID: 183
	CanSign,
	// Token: 0x040000B8 RID: 184
	Signed,
	// Token: 0x040000B9 RID: 185
	SignLock
}
