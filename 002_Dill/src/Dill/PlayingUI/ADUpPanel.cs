using Dill.BaseData;
using Dill.Events;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    public class ADUpPanel : MonoBehaviour
    {
        /// <summary>
        /// One view per ADUpType, so each type can have at most one entry here.
        /// </summary>
        private Dictionary<ADUpType, ADUpView> viewDic;
        private Button btnAircraft;

        private Transform trBtnStar;
        private bool isShow;
        private RectTransform rectTr;
        private DG.Tweening.Tweener tweener;
        private Transform totalUpTr;
        private Text txtTotalUpTime;
        /// <summary>
        /// These two fields are only declared here; this file gives them no values.
        /// </summary>
        private float curTime, refreshTime;
        /// <summary>插屏广告倒计时 </summary>
        private DG.Tweening.Tweener tweenerInter;
        private RectTransform interADTr;
        private Image imgInterADFill;
        /// <summary>
        /// The countdown span is kept as a field instead of being declared inside a method.
        /// </summary>
        private TimeSpan ts;

        public void InitCtrl()
        { }
        public void OnPreOpen()
        { }

        public void OnOpen()
        { }

        public void InitMsg()
        { }

        public void ClearMsg()
        { }
        /// <summary>
        /// Every handler takes object[] so that it fits the shared event callback signature; the
        /// body reads no arguments.
        /// </summary>
        private void ADUpStateChange(object[] objs)
        { }

        private void ShowAircraft(object[] objs)
        { }

        private void HideAircraft(object[] objs)
        { }

        private void OpenWindowChange(object[] objs)
        { }

        private void ShowADUpPanel(object[] objs)
        { }

        private void WorldChange(object[] objs)
        { }

        private void TotalSpeedUp(object[] objs)
        { }

        private void InterADTimeCount(object[] objs)
        { }

        private void HideInterADTime(object[] objs)
        { }

        /// <summary>
        /// The view object and its countdown object are passed in separately, matching ADUpView's
        /// separate go and timeGo fields.
        /// </summary>
        private void AddView(ADUpType type, GameObject go, GameObject timeGo)
        { }

        private void Update()
        { }

        private void OnAircraftClick()
        { }

        private void RefreshViewEffect()
        { }

        private void ChangeIcon()
        { }

        private void RefreshTotlaSpeedUp()
        { }
    }
}
