// Token: 0x02000031 RID: 49
public enum ShopItemState
{
	// Token: 0x040000C0 RID: 192
	InUse,
	// Token: 0x040000C1 RID: 193
	CanUse,
	// Token: 0x040000C2 RID: 194
	Lock
}
