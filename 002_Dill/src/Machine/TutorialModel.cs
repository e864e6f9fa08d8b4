/// <summary>
/// A tutorial step; isCoding while it scripts the machine itself.
/// </summary>
public class TutorialModel
{
    public bool isCoding;
}
