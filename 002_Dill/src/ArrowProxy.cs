using DG.Tweening;
using UnityEngine;

public class ArrowProxy : MonoBehaviour
{
  private MeshRenderer mrArrow;
  private Animator animArrow;
  private RotateProxy rotArrow;

  /// <summary>
  /// Call before ShowArrow, or its fields are null. GetComponentInChildren also searches this
  /// object and skips inactive ones, so the renderer must be active here. The Animator and
  /// RotateProxy must share its GameObject.
  /// </summary>
  public void Init()
  {
    this.mrArrow = this.gameObject.GetComponentInChildren<MeshRenderer>();
    this.animArrow = this.mrArrow.gameObject.GetComponent<Animator>();
    this.rotArrow = this.mrArrow.gameObject.GetComponent<RotateProxy>();
  }

  public enum ArrowType
  {
    OtherArrow
  }

  /// <summary>
  /// Shows the arrow for a target of the given world id and type (4 a tile, 5 a region).
  /// </summary>
  public void Init(int id, int type)
  {
    this.Init();
    this.ShowArrow(true);
  }

  public void HideArrow()
  {
    this.ShowArrow(false);
  }

  public void ShowArrow(bool show)
  {
    this.mrArrow.gameObject.SetActive(show);
    if (show)
    {
      this.animArrow.KeepPlay();
      this.rotArrow.enabled = true;
    }
    else
    {
      this.animArrow.Stop();
      this.rotArrow.enabled = false;
    }
  }
}
