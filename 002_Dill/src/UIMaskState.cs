// Token: 0x0200004E RID: 78
public enum UIMaskState
{
	// Token: 0x04000155 RID: 341
	None,
	// Token: 0x04000156 RID: 342
	Use
}
