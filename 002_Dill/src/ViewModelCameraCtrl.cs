using UnityEngine;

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

    public void StartFollow(GameObject target, float size = 0f, bool move = true)
    {
        following = true;
    }

    /// <summary>
    /// The index of the worker time shown for a building (one time here).
    /// </summary>
    public int GetCurTimeIndex(bool inView)
    {
        return 0;
    }

    /// <summary>
    /// A double tap on an object: the camera follows it.
    /// </summary>
    public void ClickObj(GameObject target)
    {
        StartFollow(target);
    }
}
