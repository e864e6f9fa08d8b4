/// <summary>
/// The layers under the UI root that windows are opened in; each is a child of the root of the
/// same name.
/// </summary>
public enum LayerEnum
{
	UILayer,
	WindowLayer
}
