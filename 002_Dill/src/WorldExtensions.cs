using UnityEngine;

/// <summary>
/// Extension helpers of the world views. Each member extends the type of its first parameter.
/// </summary>
public static class WorldExtensions
{
    public static void SetActive(this Transform tr, bool active)
    {
        tr.gameObject.SetActive(active);
    }

    /// <summary>
    /// Puts tr where target is, turned as it is.
    /// </summary>
    public static void ResetChildPosRot(this Transform tr, Transform target)
    {
        tr.position = target.position;
        tr.rotation = target.rotation;
    }

    public static bool ApproximatelyEx(this Transform tr, Transform other, float distance)
    {
        return Vector3.Distance(tr.position, other.position) <= distance;
    }

    /// <summary>
    /// The Euler angles that turn tr on the ground plane to face point.
    /// </summary>
    public static Vector3 LookAt2D(this Transform tr, Vector3 point)
    {
        Vector3 dir = point - tr.position;
        dir.y = 0;
        return Quaternion.LookRotation(dir).eulerAngles;
    }

    public static bool IsDestroyed(this GameObject go)
    {
        return go == null;
    }

    /// <summary>
    /// Readies an effect: stopped, its object shown.
    /// </summary>
    public static void Init(this ParticleSystem ps)
    {
        ps.Stop();
        ps.gameObject.SetActive(true);
    }

    public static void Show(this ParticleSystem ps)
    {
        ps.Play();
    }

    public static void Hide(this ParticleSystem ps)
    {
        ps.Stop();
    }

    /// <summary>
    /// The object's Button calls action when clicked.
    /// </summary>
    public static void AddListener(this GameObject go, System.Action action)
    {
        go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => action());
    }

    /// <summary>
    /// Keeps an animator playing (enabled).
    /// </summary>
    public static void KeepPlay(this Animator anim)
    {
        anim.enabled = true;
    }

    public static void Stop(this Animator anim)
    {
        anim.enabled = false;
    }
}
