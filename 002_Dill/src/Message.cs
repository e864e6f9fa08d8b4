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

    public void Init()
    {

    }



    private void OnDestroy()
    {

    }

    private void InitMsg()
    {

    }

    private void ClearMsg()
    {

    }
    // Update is called once per frame
    private void Update()
    {

    }

    public void SetPoint(Transform go)
    {

    }
    public void Recycle(Transform go)
    {

    }

    public void HitReward(GameObject go)
    {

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
    /// Driven by its owner's Update rather than by Unity, since this class is not a component.
    /// </summary>
    public void m_Update()
    {

    }
    private void SetReward()
    {

    }

    public void OpenWindow()
    {

    }

    public void Hide()
    {

    }
}
