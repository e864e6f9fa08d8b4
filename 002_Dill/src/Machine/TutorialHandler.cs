/// <summary>
/// The running tutorial (none in this build).
/// </summary>
public class TutorialHandler
{
    public TutorialModel curModel;
}
