// Token: 0x02000012 RID: 18
public interface SingularLinkHandler
{
	// Token: 0x06000034 RID: 52
	void OnSingularLinkResolved(SingularLinkParams linkParams);
}
