/*
 * Drives one sand layer's transform and material. It reports the layer's dig position and depth
 * from its default point and mesh size. It tweens the x-scale either down as digging removes the
 * layer or out to a computed width, and fades shader properties when the layer appears. The latest
 * tween is kept in tweener.
 */
using DG.Tweening;
using UnityEngine;

public partial class SandLayerView
{
    private Transform sandTr;
    private int layerID;
    private Material m_material;
    
    private PointData defaultPoint;
    private Vector3 meshSize;
    
    private float modelScaleZ, startPosX;
    public float digProgress;
    private Tweener tweener;
    private float offsetX;
    private const string shader_UnderLine_AlphaModify = "_UnderLine_AlphaModify";
    
    public void Recycle()
    {
        sandTr.gameObject.SetActive(false);
    }

    public void SetProgress(int _layerID, float _progress)
    {
    }
    
    public float GetDigProgressPos(float _perDig, float _progress)
    {
        return -1;
    }
    
    public float GetDigPos()
    {
        // Dir.z picks the side: the scaled mesh width is added along x when Dir.z is positive and
        // subtracted when it is negative.
        return defaultPoint.Pos.x + meshSize.x * modelScaleZ * defaultPoint.Dir.z;
    }

    public float GetDepth()
    {
        // Half the y-scale is the layer's lower half-thickness below its default point.
        return defaultPoint.Pos.y - sandTr.transform.localScale.y / 2;
    }

    public void ReSpawn()
    {
        sandTr.gameObject.SetActive(true);

        // The property rises to 1 over 0.2 s and then falls back to 0 over another 0.2 s.
        m_material.DOFloat(1, shader_UnderLine_AlphaModify, 0.2f).OnComplete(() =>
        {
            m_material.DOFloat(0, shader_UnderLine_AlphaModify, 0.2f);
        });
    }
    
    /// <summary>
    /// Shrinks the layer's width to what digging has left of it; true once it is dug away.
    /// </summary>
    public bool ScaleAnim(float _progress)
    {
        digProgress = _progress;
        // Example: progress 0.25 tweens the x-scale to 0.75. Progress 1.3 is clamped to 0 and
        // returns true. The method returns before the 0.2 s tween ends.
        tweener = sandTr.DOScaleX(Mathf.Max(0, 1 - _progress), 0.2f);
        return _progress >= 1;
    }

    /// <summary>
    /// 计算土层宽度
    /// </summary>
    public void ScaleAnim()
    {
        var dis1 = meshSize.x + startPosX - defaultPoint.Pos.x + (meshSize.x * modelScaleZ * defaultPoint.Dir.z);
        var dis2 = -(meshSize.x - startPosX - defaultPoint.Pos.x - (meshSize.x * modelScaleZ * defaultPoint.Dir.z));
        // Takes the larger of the two side distances, so the width covers whichever side reaches
        // further.
        var dis = Mathf.Max(dis1, dis2);
        // Example: mesh width 2, minBoundOffset 0.1 and dis 1 give (2 + 0.2 + 1) / 2 = 1.6.
        var scaleX = (meshSize.x + 2 * Sandbox.minBoundOffset + dis) / meshSize.x;
        
        var pivot = new Vector3(-dis * defaultPoint.Dir.z, 0, 0);

        // Gaps under 0.05 give scale 1, which skips the margin for tiny distances.
        if (dis < 0.05f)
        {
            scaleX = 1;
        }

        tweener = sandTr.DOScaleX(scaleX, 0.5f).SetEase(Ease.OutBack);
        
        // The property is reset to 0 before fading to 1, so every call replays the fade.
        m_material.SetFloat("_AlphaModify17", 0);
        m_material.DOFloat(1, "_AlphaModify17", 0.1f);

        pivot.z = 0;
        // Moves the first child along x by -dis × Dir.z, away from the side the width grows
        // toward.
        sandTr.GetChild(0).localPosition = pivot;
    }
}
