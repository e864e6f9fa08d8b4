using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card in the research centre. Init must run before SetData, since SetData and Update use the
/// components found there. No research window class is in the build: the card is the window
/// (Path.ResearchWindow) and its content.
/// </summary>
public class ResearchInfoView : BaseWindow
{
    private GameObject go;

    private Image imgBg;
    private Shadow shadowBg;
    private Image imgIcon;
    private Image imgTip;
    private Image imgLock;
    private Text txtTop;
    private Text txtButtom;
    private Button button;
    private Transform timeTr;
    private Image imgFill;
    private Text txtTime;
    private ResearchInfo info;
    private Animator animLock;
    
    private bool isUnlock;

    /// <summary>
    /// Set on SetData from info's Researching state; while true the card shows the dark background,
    /// the countdown and a fill bar that Update keeps advancing.
    /// </summary>
    private bool inResearch; //加载进来时已经在研发了，所以要进来时刷新一次

    public void Init(GameObject _go)
    {
        go = _go;

        imgBg = MyTool.FindChildGameObject(_go, "ImgBg").GetComponent<Image>();
        shadowBg = MyTool.FindChildGameObject(_go, "ImgBg").GetComponent<Shadow>();
        imgIcon = MyTool.FindChildGameObject(_go, "ImgIcon").GetComponent<Image>();
        imgTip = MyTool.FindChildGameObject(_go, "ImgTip").GetComponent<Image>();
        imgLock = MyTool.FindChildGameObject(_go, "ImgLock").GetComponent<Image>();
        txtTop = MyTool.FindChildGameObject(_go, "TxtTop").GetComponent<Text>();
        txtButtom = MyTool.FindChildGameObject(_go, "TxtButtom").GetComponent<Text>();
        button = _go.GetComponent<Button>();

        timeTr = MyTool.FindChildGameObject(_go, "TimeObj").transform;
        imgFill = timeTr.Find("ImgFill").GetComponent<Image>();
        txtTime = timeTr.Find("TxtTime").GetComponent<Text>();

        button.onClick.AddListener(OnBtnClick);
        
        animLock = imgLock.GetComponent<Animator>();
        // The lock animator stays off until ShowLockAnim(true) turns it on, so the lock icon does
        // not animate on its own.
        animLock.enabled = false;
    }

    public void SetData(ResearchInfo _info)
    {
        // A null info is ignored and the card keeps whatever it showed last.
        if (_info == null)
        {
            return;
        }

        info = _info;

        //是否解锁 (the card is open once its conditions are met)
        isUnlock = info.state != ResearchState.Lock;
        imgIcon.sprite = ResourceManager.Instance.LoadSprite(_info.refResearch.IconStr);
        inResearch = info.state == ResearchState.Researching;

        imgBg.sprite = ResourceManager.Instance.LoadSprite("UI-ResearchCenter/" + (inResearch ? "rearch_bg_4" : "rearch_bg_3"));
        
        shadowBg.effectColor = new Color(1f, 1f, 1f, inResearch ? 0.35f : 0.67f);
        // Text turns white only for unlocked research that is not running; locked or running cards
        // use the dark grey.
        txtTop.color = isUnlock && inResearch == false ? Color.white : Utils.ColorHexToRGBA("373B3A");
        txtButtom.color = isUnlock && inResearch == false ? Color.white : Utils.ColorHexToRGBA("373B3A");
        imgIcon.color = isUnlock && inResearch == false ? Color.white : Color.white;
        
        imgLock.color = isUnlock && inResearch == false ? new Color(1f, 1f, 1f, 1) : new Color(0.22f, 0.22f, 0.22f, 0.89f);

        if (string.IsNullOrEmpty(_info.refResearch.Title2))
        {
            txtTop.text = info.refResearch.Title;
            imgLock.sprite = ResourceManager.Instance.LoadSprite("UI-ResearchCenter/" + info.refResearch.IconStr);
            imgTip.enabled = (info.state == ResearchState.CanUnlock);
            if (inResearch)
            {
                txtButtom.text = "Researching...";
            }
            else
            {
                txtButtom.text = "";
            }
        }
        else
        {
            // Level cards always show both the tip and the lock image; the other branch leaves
            // imgLock.enabled as it was.
            imgTip.enabled = imgLock.enabled = true;
            
            txtTop.text = info.refResearch.Title;
            if (isUnlock && false == inResearch)
            {
                txtButtom.text = info.refResearch.Title2;
                imgLock.sprite = ResourceManager.Instance.LoadSprite("UI-ResearchCenter/" + info.refResearch.IconStr);
            }
            else
            {
                txtButtom.text = info.refResearch.Desc;
                imgLock.sprite = ResourceManager.Instance.LoadSprite("UI-ResearchCenter/" + info.refResearch.IconStr);
            }
        }
        
        // The timer only appears while research runs on an unlocked card.
        timeTr.gameObject.SetActive(isUnlock && inResearch);
        if (inResearch)
        {
            // The bar runs over the research's time, from the part already done.
            maxCheckTime = info.refResearch.Time;
            curCheckTime = maxCheckTime * info.GetTimeProgress();
            RefreshTime();
            // The bar stops growing once curCheckTime reaches maxCheckTime.
            if (!(curCheckTime < maxCheckTime)) return;
            curCheckTime += Time.deltaTime;
            progress = curCheckTime / maxCheckTime;
            imgFill.fillAmount = progress;
        }

        animLock.enabled = false;
    }

    private void OnBtnClick()
    {
        if (!inResearch)
        {
            if (FirebaseMgr.Instance != null)
            {
                FirebaseMgr.Instance.LogEvent("9", "8.3", (100*info.refResearch.Index).ToString());
            }
        }
        // Clicking a card that is not unlocked only shows a message. No research info window is
        // in the build: an open card starts its research, or skips the running one for diamonds.
        if (isUnlock)
        {
            if (inResearch) info.Skip(); else info.StartResearch();
            SetData(info);
        }
        else
        {
            Debug.Log("UnlockCondition_1");
        }
    }

    private bool canUnlock;
    private bool showTip;
    private bool showLock;
    private float curCheckTime;
    private float maxCheckTime;
    private float progress;
    private TimeSpan ts;

    /// <summary>
    /// Runs every frame. The showTip and showLock flags stop a new fade from starting while one is
    /// still running; each fade's onComplete clears its flag.
    /// </summary>
    private void Update()
    {
        if (isUnlock)
        {
            if (inResearch)
            {
                RefreshTime();
                // Same cap as in SetData: once curCheckTime reaches maxCheckTime this frame ends
                // here and the tip and lock fades below are skipped.
                if (!(curCheckTime < maxCheckTime)) return;
                curCheckTime += Time.deltaTime;
                progress = curCheckTime / maxCheckTime;
                imgFill.fillAmount = progress;
            }

            //显示
            if (!showTip)
            {
                showTip = true;
                imgTip.DOFade(1f, 0.4f).onComplete = delegate { showTip = false; };
            }

            if (!showLock)
            {
                showLock = true;
                imgLock.DOFade(1f, 0.4f).onComplete = delegate
                {
                    imgLock.color = new Color(1f, 1f, 1f, 1);
                    showLock = false;
                };
            }
        }
        else
        {
            //隐藏
            canUnlock = info.state == ResearchState.CanUnlock;
            if (!canUnlock)
            {
                if (showTip)
                {
                    return;
                }
                showTip = true;
                imgTip.DOFade(0f, 0.4f).onComplete = delegate { showTip = false; };
            }
            else
            {
                if (!showTip)
                {
                    showTip = true;
                    imgTip.DOFade(1f, 0.4f).onComplete = delegate { showTip = false; };
                }
            }
        }
    }

    private void RefreshTime()
    {
        if (inResearch)
        {
            // Whole hours, so 90000 seconds shows as 25:00:00; negative seconds are clamped to
            // 00:00:00.
            ts = new TimeSpan(0, 0, (int)info.GetNeedTime());
            if (ts < TimeSpan.Zero)
            {
                ts = TimeSpan.Zero;
            }
            txtTime.text = ((int)ts.TotalHours).ToString("00") +":"+ ts.Minutes.ToString("00") +":"+ ( ts.Seconds.ToString("00"));
        }
    }

    /// <summary>
    /// With show true the card counts as unlocked only after both fades finish, 0.7s plus about
    /// 0.52s; with false it is unlocked at once.
    /// </summary>
    public void ShowLockAnim(bool show)
    {
        if (show)
        {
            animLock.enabled = true;
            // The animator speed scales with the physics step, so it depends on
            // Time.fixedDeltaTime.
            animLock.speed = 1048.694f * Time.fixedDeltaTime;
            animLock.gameObject.transform.position = imgTip.gameObject.transform.position;
            animLock.gameObject.GetComponent<Image>().color = new Color(1, 1, 1,0);
            animLock.gameObject.GetComponent<Image>().DOFade(1, 0.7f).onComplete = delegate {
                animLock.gameObject.GetComponent<Image>().DOFade(0.79f, 0.52414f).onComplete =
                    delegate { isUnlock = true; };
            };
        }
        else
        {
            isUnlock = true;
        }
    }

    protected override void InitCtrl()
    {
        Init(gameObject);
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Close);
    }

    /// <summary>
    /// Shows the research it is opened for (an upgrade row's research button passes it); from the
    /// HUD, the current world's running research, else its first research not unlocked yet (the
    /// first of all once every one is).
    /// </summary>
    protected override void OnOpen()
    {
        ResearchGroup group = ResearchMgr.Instance.GetGroup(MachineMgr.curWorldID);
        ResearchInfo _info = mArgs.Length > 2 ? mArgs[2] as ResearchInfo : null;
        SetData(_info ?? group.curResearch ?? RefResearch.cacheMap.Keys.Select(group.GetInfo).OrderBy(i => i.IsUnlock).FirstOrDefault());
    }

    protected override void InitMsg()
    {
        Send.RegisterMsg(SendType.ResearchUnlock, ResearchUnlock);
    }

    protected override void ClearMsg()
    {
        Send.UnregisterMsg(SendType.ResearchUnlock, ResearchUnlock);
    }

    private void ResearchUnlock(object[] objs)
    {
        SetData(info);
    }
}
