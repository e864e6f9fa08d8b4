using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class RoadModelPiece : BuildingModelPiece
{
    private MeshRenderer m_mr;
    private Material defaultM;
    private Material readyM;
    /// <summary>
    /// The road the piece belongs to; its order staggers the build.
    /// </summary>
    public BuildingView building;

    private Transform pieceTr
    {
        get { return transform; }
    }

    public override void Reset()
    {
        gameObject.SetActive(true);
        pieceTr.localScale = Vector3.one;
    }

    /// <summary>
    /// Only hiding is animated: the piece grows to 1.5 (1.25 when urgent), then shrinks to 0.75.
    /// DropComplete runs after the delay plus 0.54 s, or 0.17 s when urgent.
    /// </summary>
    public override void Show(bool show, float delayTime = 0f)
    {
        if (!show)
        {
            AudioManager.Instance.PlaySound(34, 1f, this);
            float localScale = 1.5f;
            if (ManagerData.Instance.managerUrgently)
            {
                m_mr.material = defaultM;
                localScale = 1.25f;
            }

            pieceTr.DOScale(localScale, 0.16f).SetEase(Ease.Linear).OnComplete(delegate
            {
                pieceTr.DOScale(0.75f, ManagerData.Instance.managerUrgently ? 0.17f : 0.54f).SetEase(Ease.Linear)
                    .SetDelay(delayTime).OnComplete(delegate { DropComplete(); });
            });

            return;
        }
    }

    public void ReadyBuild()
    {
        // The start is staggered 0.01 s per order index, capped at 0.05 s.
        Invoke("BrokenFlyAnim", Mathf.Clamp(building.orderInfo.index, 0, 5) * 0.01f);
    }

    public override void BrokenFlyComplete()
    {
        BrokenFlyAnim();
    }

    /// <summary>
    /// The hidden piece has dropped away.
    /// </summary>
    private void DropComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The piece flies back into place: shown at full size.
    /// </summary>
    private void BrokenFlyAnim()
    {
        Reset();
    }
}
