using UnityEngine;

/// <summary>
/// A sand pile the excavators dig; defaultPegPoint is where an excavator stands to dig it.
/// </summary>
public class SandPileView : MonoBehaviour
{
    public Transform defaultPegPoint;
}
