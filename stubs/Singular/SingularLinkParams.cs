// Stand-in for the Singular attribution SDK's SingularLinkParams: the resolved link a
// SingularLinkHandler receives. No attribution service runs here, so none is ever resolved.
public class SingularLinkParams
{
}
