// Token: 0x020000F1 RID: 241
public enum TutorialType
{
	// Token: 0x04000591 RID: 1425
	Null,
	// Token: 0x04000592 RID: 1426
	BaseTutorial
}
