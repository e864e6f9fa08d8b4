// Token: 0x0200002C RID: 44
public enum OpenAnimType
{
	// Token: 0x040000A6 RID: 166
	None,
	// Token: 0x040000A7 RID: 167
	Position,
	// Token: 0x040000A8 RID: 168
	Scale,
	// Token: 0x040000A9 RID: 169
	Alpha,
	// Token: 0x040000AA RID: 170
	ScaleAndAlpha,
	// Token: 0x040000AB RID: 171
	Custom
}
