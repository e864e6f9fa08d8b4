// Token: 0x02000011 RID: 17
public interface SingularDeferredDeepLinkHandler
{
	// Token: 0x06000033 RID: 51
	void OnDeferredDeepLink(string deepLink);
}
