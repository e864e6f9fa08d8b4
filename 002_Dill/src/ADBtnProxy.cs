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
    Init();
  }

  public void Init()
  {
    rectTr = GetComponent<RectTransform>();
    button = GetComponent<Button>();
    imgADIcon = transform.Find("ImgADIcon").GetComponent<Image>();
    ADTicket = transform.Find("ADTicket").gameObject;
    Send.RegisterMsg(SendType.RemoveAD, RemoveAD);
    Send.RegisterMsg(SendType.ADTicketCountChange, ADTicketCountChange);
  }

  private void OnDestroy()
  {
    Send.UnregisterMsg(SendType.RemoveAD, RemoveAD);
    Send.UnregisterMsg(SendType.ADTicketCountChange, ADTicketCountChange);
  }

  private void OnEnable()
  {
    CheckRemoveAD();
    CheckTicket();
  }

  /// <summary>
  /// Takes an object[] payload, the same shape as ADTicketCountChange, so both fit one handler
  /// signature.
  /// </summary>
  private void RemoveAD(object[] objs)
  {
    CheckRemoveAD();
    CheckTicket();
  }

  private void ADTicketCountChange(object[] objs)
  {
    CheckTicket();
  }

  /// <summary>
  /// The ad icon shows unless hidden by force or ads are removed (Plus or a running period).
  /// </summary>
  private void CheckRemoveAD()
  {
    imgADIcon.gameObject.SetActive(!forceHide && !NoAdsMgr.Instance.IsPlus && !NoAdsMgr.Instance.CanUse());
  }

  /// <summary>
  /// The ticket badge shows on the ad icon while a ticket is held.
  /// </summary>
  private void CheckTicket()
  {
    ADTicket.SetActive(imgADIcon.gameObject.activeSelf && NoAdsMgr.Instance.ADTicketCount > 0);
  }

  public void ShowIcon(bool show)
  {
    forceHide = !show;
    CheckRemoveAD();
    CheckTicket();
  }

  /// <summary>
  /// The button's reward: without an ad while ads are removed; else for a held ticket, which is
  /// used up; else only after an ad is watched. False when no ad is ready (nothing is granted).
  /// </summary>
  public bool ShowAD(System.Action success)
  {
    if (NoAdsMgr.Instance.IsPlus || NoAdsMgr.Instance.CanUse())
    {
      success();
      return true;
    }
    if (NoAdsMgr.Instance.ADTicketCount > 0)
    {
      NoAdsMgr.Instance.ADTicketCount--;
      Send.SendMsg(SendType.ADTicketCountChange, NoAdsMgr.Instance.ADTicketCount);
      success();
      return true;
    }
    if (!AdManager.Instance.IsVideoAdReady())
      return false;
    AdManager.Instance.ShowVideoAd(watched =>
    {
      if (watched)
        success();
    });
    return true;
  }
}
