using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ADBtnProxy : MonoBehaviour
{
  private RectTransform rectTr;
  private Button button;
  private Image imgADIcon;
  private GameObject ADTicket;
  private bool forceHide;

  private void Awake()
  {
  }

  public void Init()
  {
  }

  private void OnDestroy()
  {
  }

  private void OnEnable()
  {
  }

  /// <summary>
  /// Takes an object[] payload, the same shape as ADTicketCountChange, so both fit one handler
  /// signature.
  /// </summary>
  private void RemoveAD(object[] objs)
  {
  }

  private void ADTicketCountChange(object[] objs)
  {
  }

  private void CheckRemoveAD()
  {
  }

  private void CheckTicket()
  {
  }

  public void ShowIcon(bool show)
  {
  }
}
