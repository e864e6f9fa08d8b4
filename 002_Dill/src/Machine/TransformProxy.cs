using UnityEngine;

/// <summary>
/// A point of a building line that products move along.
/// </summary>
public class TransformProxy : MonoBehaviour
{
}
