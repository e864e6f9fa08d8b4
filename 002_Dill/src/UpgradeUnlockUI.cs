using UnityEngine;

/// <summary>
/// A world panel offering an unlock: what it offers and how many.
/// </summary>
public class UpgradeUnlockUI : MonoBehaviour
{
    public UpgradeType type;
    public int count;

    public void SetView(UpgradeType _type, int _count)
    {
        type = _type;
        count = _count;
    }
}
