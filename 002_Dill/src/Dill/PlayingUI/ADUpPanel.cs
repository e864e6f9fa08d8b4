/*
 * Shows the ad boost buttons with their countdowns, the aircraft reward button and the total
 * speed-up timer, and keeps them current through messages and a once-a-second tick. InitCtrl
 * builds one ADUpView for each of four ADUpType values from child objects and reads the starting
 * state from ADUpMgr. InitMsg subscribes handlers that refresh the views or toggle the aircraft,
 * and ClearMsg removes them. InitCtrl must run before the first Update or OnPreOpen, since both
 * read viewDic and totalUpTr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Dill.PlayingUI
{
    public class ADUpPanel : MonoBehaviour
    {
        /// <summary>
        /// Keyed by boost type and filled only by AddView; a repeated type replaces the earlier
        /// view.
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
        /// curTime adds up frame time toward refreshTime, the one-second refresh period set in
        /// InitCtrl.
        /// </summary>
        private float curTime, refreshTime;
        /// <summary>插屏广告倒计时 </summary>
        private DG.Tweening.Tweener tweenerInter;
        private RectTransform interADTr;
        private Image imgInterADFill;
        private TimeSpan ts;

        public void InitCtrl()
        {
            rectTr = GetComponent<RectTransform>();
            viewDic = new Dictionary<ADUpType, ADUpView>();
            // One button (and countdown) per boost, named after its type.
            foreach (ADUpType type in new[] { ADUpType.ExcavatorUp, ADUpType.TruckUp, ADUpType.ForkliftUp, ADUpType.TotalSpeedUp })
                AddView(type, transform.Find(type.ToString()).gameObject, transform.Find(type + "Time").gameObject);
            btnAircraft = transform.Find("BtnAircraft").GetComponent<Button>();
            btnAircraft.onClick.AddListener(OnAircraftClick);
            // Visibility comes from ADUpMgr.showFly, which ShowAircraft and HideAircraft update,
            // so a panel built later starts in the same state.
            btnAircraft.gameObject.SetActive(ADUpMgr.Instance.showFly);
            totalUpTr = transform.Find("TotalUp");
            txtTotalUpTime = totalUpTr.Find("TxtTime").GetComponent<Text>();
            refreshTime = 1f;
        }
        public void OnPreOpen()
        {
            foreach (ADUpView view in viewDic.Values)
                view.Refresh();
            RefreshTotlaSpeedUp();
        }

        public void OnOpen()
        { }

        public void InitMsg()
        {
            Send.RegisterMsg(SendType.ADUpStateChange, ADUpStateChange);
            Send.RegisterMsg(SendType.ShowAircraft, ShowAircraft);
            Send.RegisterMsg(SendType.HideAircraft, HideAircraft);
            Send.RegisterMsg(SendType.WorldChange, WorldChange);
            Send.RegisterMsg(SendType.TotalSpeedUp, TotalSpeedUp);
        }

        public void ClearMsg()
        {
            // Removes the same five handlers that InitMsg registers.
            Send.UnregisterMsg(SendType.ADUpStateChange, ADUpStateChange);
            Send.UnregisterMsg(SendType.ShowAircraft, ShowAircraft);
            Send.UnregisterMsg(SendType.HideAircraft, HideAircraft);
            Send.UnregisterMsg(SendType.WorldChange, WorldChange);
            Send.UnregisterMsg(SendType.TotalSpeedUp, TotalSpeedUp);
        }
        private void ADUpStateChange(object[] objs)
        {
            foreach (ADUpView view in viewDic.Values)
                view.Refresh();
        }

        private void ShowAircraft(object[] objs)
        {
            ADUpMgr.Instance.showFly = true;
            btnAircraft.gameObject.SetActive(true);
        }

        private void HideAircraft(object[] objs)
        {
            ADUpMgr.Instance.showFly = false;
            btnAircraft.gameObject.SetActive(false);
        }

        private void OpenWindowChange(object[] objs)
        { }

        private void ShowADUpPanel(object[] objs)
        { }

        private void WorldChange(object[] objs)
        {
            foreach (ADUpView view in viewDic.Values)
                view.Refresh();
        }

        private void TotalSpeedUp(object[] objs)
        {
            RefreshTotlaSpeedUp();
        }

        private void InterADTimeCount(object[] objs)
        { }

        private void HideInterADTime(object[] objs)
        { }

        private void AddView(ADUpType type, GameObject go, GameObject timeGo)
        {
            ADUpView view = new ADUpView();
            view.type = type;
            view.go = go;
            view.timeGo = timeGo;
            // go and timeGo are assigned first because SetData looks up child components on both
            // and then refreshes.
            view.SetData(ADUpMgr.Instance.GetInfo(type));
            viewDic[type] = view;
        }

        private void Update()
        {
            // Refreshes once per refreshTime rather than every frame, and the leftover time is
            // dropped on reset. For example, frames of 0.4, 0.4 and 0.3 seconds reach 1.1, trigger
            // one refresh, and the count restarts from 0.
            curTime += Time.deltaTime;
            if (curTime < refreshTime)
                return;
            curTime = 0;
            foreach (ADUpView view in viewDic.Values)
                view.m_Update();
            RefreshTotlaSpeedUp();
        }

        public void OnAircraftClick()
        {
            // The aircraft's coins come after an ad (or a ticket) and are shown in the result window.
            btnAircraft.GetComponent<ADBtnProxy>().ShowAD(() =>
            {
                // The reward is counted inside the callback, when it runs, not at the click.
                UIManager.Instance.Open(Path.ADRewardResultWindow, LayerEnum.WindowLayer);
                ADRewardResultWindow.Instance.OpenWindow(ADUpMgr.Instance.CountFlyReward());
            });
        }

        private void RefreshViewEffect()
        { }

        private void ChangeIcon()
        { }

        private void RefreshTotlaSpeedUp()
        {
            // The block hides while no total speed-up runs, but its text is still written. The
            // mm\:ss format shows only the minutes and seconds parts, so 1:05:03 reads 05:03.
            totalUpTr.gameObject.SetActive(ADUpMgr.Instance.inTotalSpeedUp);
            ts = ADUpMgr.Instance.GetTotalSpeedUpTimeSpan();
            txtTotalUpTime.text = ts.ToString(@"mm\:ss");
        }
    }
}
