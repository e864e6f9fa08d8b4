/*
 * Drives one boost's button and countdown. SetData binds an ADUpInfo and finds the Image, Button
 * and Text children under go and timeGo, which must be assigned first. Refresh rewrites the
 * countdown from the info's remaining seconds, and the owning panel calls m_Update once a second.
 * A click opens ADUpWindow with this view's info.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    public class ADUpView
    {
        public ADUpType type;
        public GameObject go;

        private Image imgBG, imgIcon;
        private Button button;
        public ADUpInfo info;

        public GameObject timeGo; //倒计时GameObject
        private Image imgTimeIcon; //倒计时图标
        private Text txtTime; //倒计时文本
        private float curTime, refreshTime; //当前倒计时/刷新倒计时时间

        private Transform sliderTr; //内购倍数滑动条
        private Image imgFill; //内购倍数滑动条
        private Text txtMul; //内购倍数文本
        private float curMul; //内购倍数
        private Transform trStar;//倍数加星辰
        private TimeSpan ts;//计算内购倍数时间

        public void SetData(ADUpInfo _info)
        {
            info = _info;
            imgBG = go.GetComponent<Image>();
            imgIcon = go.transform.Find("ImgIcon").GetComponent<Image>();
            button = go.GetComponent<Button>();
            // Clearing the listeners first keeps a single click handler when SetData runs again on
            // the same button.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnClick);
            imgTimeIcon = timeGo.transform.Find("ImgIcon").GetComponent<Image>();
            txtTime = timeGo.transform.Find("TxtTime").GetComponent<Text>();
            Refresh();
        }

        public void Refresh()
        {
            // The countdown shows while the boost is in use.
            timeGo.SetActive(info.state == ADUpState.InUse);
            RefreshTime();
        }

        public void OnClick()
        {
            UIManager.Instance.Open(Path.ADUpWindow, LayerEnum.WindowLayer);
            ADUpWindow.Instance.OpenWindow(info);
        }

        public void m_Update()
        {
            Refresh();
        }

        private void RefreshTime()
        {
            // GetLeftTime's seconds become mm:ss; for example, 125 seconds reads 02:05.
            ts = TimeSpan.FromSeconds(info.GetLeftTime());
            txtTime.text = ts.ToString(@"mm\:ss");
        }

        public void RefreshEffect()
        { }

        public void ChangeIcon()
        { }
    }
}
