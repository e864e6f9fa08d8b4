using UnityEngine;

/// <summary>
/// A radial fill whose colour follows the office look.
/// </summary>
public class ProgressRadial : MonoBehaviour
{
    public UnityEngine.UI.Image maskableGraphic;
}
