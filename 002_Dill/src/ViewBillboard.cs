using UnityEngine;

/// <summary>
/// A UI billboard standing in the world.
/// </summary>
public class ViewBillboard : MonoBehaviour
{
    public GameObject go
    {
        get { return gameObject; }
    }
}
