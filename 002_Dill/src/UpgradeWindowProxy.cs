using UnityEngine;

/// <summary>
/// An area in the world that opens its upgrade window (windowPath, a Path constant) when tapped,
/// as the truck area and the machine open theirs.
/// </summary>
public class UpgradeWindowProxy : MonoBehaviour
{
    public string windowPath;

    private void OnMouseUpAsButton()
    {
        UIManager.Instance.Open(windowPath, LayerEnum.WindowLayer);
    }
}
