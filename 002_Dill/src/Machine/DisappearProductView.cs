using DG.Tweening;
using UnityEngine;

/// <summary>
/// A product that shows its icon for a moment, then goes back to its pool with the product.
/// </summary>
public class DisappearProductView
{
    public void Use(ProductView product, Sprite icon, Sprite iconBg, float delay, int count, float time, Vector3 offset, Vector3 target, float scale, bool recycleProduct)
    {
        float t = 0f;
        DOTween.To(() => t, v => t = v, 1f, delay + time).OnComplete(delegate
        {
            if (recycleProduct)
                product.Recycle();
            ObjectHandler.RecycleDynamicObject("View/Maps/DisappearProductView", this);
        });
    }
}
