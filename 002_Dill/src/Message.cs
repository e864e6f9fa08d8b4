using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controller for the random rewards that appear at spawn points and can be tapped to collect.
/// </summary>
public class RandomRewardCtrl : SingletonMonoBehavior<RandomRewardCtrl>
{
    /// <summary>
    /// 出生点
    /// </summary>
    private Transform rewardPoint;
    /// <summary>
    /// 可生成的点集合
    /// </summary>
    private List<Transform> pointList;
    /// <summary>
    /// 随机奖励集合
    /// </summary>
    private List<RandomRewardView> viewList;

    /// <summary>
    /// Children: "RewardPoint" holding the spawn points, and the reward objects (each with a
    /// BoxCollider and a "TxtReward" text), hidden until their cooldown ends.
    /// </summary>
    public void Init()
    {
        rewardPoint = transform.Find("RewardPoint");
        pointList = new List<Transform>();
        foreach (Transform point in rewardPoint)
            pointList.Add(point);
        viewList = new List<RandomRewardView>();
        foreach (BoxCollider box in GetComponentsInChildren<BoxCollider>(true))
            viewList.Add(new RandomRewardView(box.gameObject));
        InitMsg();
    }



    private void OnDestroy()
    {
        ClearMsg();
    }

    private void InitMsg()
    {
        Send.RegisterMsg(SendType.WorldChange, OnWorldChange);
    }

    private void ClearMsg()
    {
        Send.UnregisterMsg(SendType.WorldChange, OnWorldChange);
    }

    /// <summary>
    /// The rewards on show belong to the world left behind: they hide and cool down again.
    /// </summary>
    private void OnWorldChange(object[] objs)
    {
        foreach (RandomRewardView view in viewList)
            if (view.state == RandomRewardState.Show)
                view.Hide();
    }
    // Update is called once per frame
    private void Update()
    {
        if (viewList == null)
            return;
        foreach (RandomRewardView view in viewList)
            view.m_Update();
    }

    /// <summary>
    /// Puts a reward on a random free spawn point, which stays taken until it is recycled.
    /// </summary>
    public void SetPoint(Transform go)
    {
        Transform point = pointList[Random.Range(0, pointList.Count)];
        pointList.Remove(point);
        go.SetParent(point, false);
        go.localPosition = Vector3.zero;
    }
    public void Recycle(Transform go)
    {
        pointList.Add(go.parent);
    }

    public void HitReward(GameObject go)
    {
        RandomRewardView view = viewList.Find(v => v.go == go && v.state == RandomRewardState.Show);
        if (view != null)
            view.OpenWindow();
    }
}

/// <summary>
/// Plain data object for one random reward, holding its type, state, timers, reward value and scene
/// object; it is not a MonoBehaviour.
/// </summary>
public class RandomRewardView
{
    /// <summary>
    /// 类型
    /// </summary>
    public RandomRewardType type;
    /// <summary>
    /// 状态
    /// </summary>
    public RandomRewardState state;
    /// <summary>
    /// 当前时间
    /// </summary>
    private float curTime;
    /// <summary>
    /// 冷却时间
    /// </summary>
    private float coolDownTime;
    /// <summary>
    /// 显示时长
    /// </summary>
    private float showTime;
    /// <summary>
    /// 奖励
    /// </summary>
    public double reward;

    public GameObject go;
    private BoxCollider boxCollider;
    private UnityEngine.UI.Text txtReward;

    /// <summary>
    /// A reward starts cooling down: it shows for 30 s after each 45 s cooldown.
    /// </summary>
    public RandomRewardView(GameObject _go)
    {
        go = _go;
        boxCollider = go.GetComponent<BoxCollider>();
        txtReward = go.transform.Find("TxtReward").GetComponent<UnityEngine.UI.Text>();
        type = RandomRewardType.Diamond;
        state = RandomRewardState.CoolDown;
        coolDownTime = 45f;
        showTime = 30f;
    }
    /// <summary>
    /// Driven by its owner's Update rather than by Unity, since this class is not a component.
    /// </summary>
    public void m_Update()
    {
        curTime += Time.deltaTime;
        if (state == RandomRewardState.CoolDown && curTime >= coolDownTime)
        {
            curTime = 0;
            state = RandomRewardState.Show;
            SetReward();
            RandomRewardCtrl.Instance.SetPoint(go.transform);
            go.SetActive(true);
        }
        else if (state == RandomRewardState.Show && curTime >= showTime)
        {
            Hide();
        }
    }
    private void SetReward()
    {
        if (type == RandomRewardType.Diamond)
            reward = 10;
        txtReward.text = "+" + reward;
    }

    /// <summary>
    /// A tap on a reward on show: its diamonds are given, and it hides.
    /// </summary>
    public void OpenWindow()
    {
        CurrencyMgr.Instance.AddDiamond(reward);
        Hide();
    }

    public void Hide()
    {
        go.SetActive(false);
        RandomRewardCtrl.Instance.Recycle(go.transform);
        state = RandomRewardState.CoolDown;
        curTime = 0;
    }
}
