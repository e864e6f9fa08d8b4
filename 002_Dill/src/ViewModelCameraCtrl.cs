/// <summary>
/// The camera's follow of a building model: whether it follows.
/// </summary>
public class ViewModelCameraCtrl : Singleton<ViewModelCameraCtrl>
{
    public bool following;

    public void StopFollow()
    {
        following = false;
    }
}
