/// <summary>
/// Screen-wide UI pieces shown with UIManager.ShowUI.
/// </summary>
public enum UIType
{
    SceneMask
}
