using UnityEngine;

/// <summary>
/// The view of one sand group in the scene.
/// </summary>
public class SandGroupView : MonoBehaviour
{
}
