/*
 * Spawns pooled coin images on the fly-icon UI layer, lifts each one and then flies it to a target
 * position, and hides and pools every coin that is still active when it lands, firing a money-fall
 * call for it. With a count of one or less, a single coin takes a random rise and a 0.5 s flight.
 * Larger counts launch that many coins, cancel their first motion, and give all of them the same
 * 0.1 s rise and delayed 1 s flight. The gain value itself is passed to the action manager's gain
 * call once per effect.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GainCoinCtrl : SingletonMonoBehavior<GainCoinCtrl>
{
    public void ShowFlyEffect(double gain, Vector3 start, Vector3 final, int count = 15, string iconStr = "coin_02")
    {
        // A zero or negative gain shows no coins and raises no gain call.
        if (gain <= 0) return;

        Transform trCoinLayer = UIManager.Instance.GetLayerTransform(UIManager.ELayerOrder.FlyIconLayer);
        // Without the layer no coin can be parented, so the effect logs a tagged message and
        // stops.
        if (trCoinLayer == null)
        {
            Debuger.LogTag("China_T","未找到 飞金币 动画专用层级，请检查层级配置是否增加 FlyIconLayer 这一节点");
            return;
        }

        // A count of one, zero or a negative number all take this single-coin path.
        if (count <= 1)
        {
            Image coin = ObjectPoolManager.Instance.PopObj<Image>("Prefabs/UI/UIPrefab/FlyCoinUIPrefab", trCoinLayer);
            coin.sprite = UIManager.Instance._AtlasHelper.GetSprite("Common_TX", iconStr);
            // The random z offset between 0 and -20 puts each coin at a slightly different depth.
            coin.transform.position = start + new Vector3(0, 0, Random.Range(0, -20f));
            coin.transform.localScale = Vector3.one;
            Vector3 y = coin.transform.localPosition + new Vector3(0f, Random.Range(100f, 500f));
            // Here the gain is raised as the coin sets off; the multi-coin path raises it only
            // after every coin has started.
            ActionManager.Instance.CallGain(gain);
            coin.transform.DOLocalMove(y, Random.Range(0.1f, 0.5f), false).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                // A coin that was deactivated elsewhere during its rise skips the flight, so it is
                // not pooled twice or counted as a money fall.
                if (coin.gameObject.activeSelf)
                {
                    Transform LocTran = coin.transform;
                    LocTran.DOMove(final, 0.5f, false).SetEase(Ease.OutQuad)

                        .OnComplete(() =>
                        {
                            //容错：针对既在主界面节点上飞币，可能不在主界面节点上定格的情况
                            if(coin.gameObject.activeSelf)
                            {
                                coin.gameObject.SetActive(false);
                                ObjectPoolManager.Instance.PushObj(coin.gameObject);

                                ActionManager.Instance.CallMoneyFall();
                            }
                        });
                }
            });
            return;
        }

        // The list keeps the coins' transforms so that the second loop can replace the motion
        // started in this one.
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < count; i++)
        {
            Image coin2 = ObjectPoolManager.Instance.PopObj<Image>("Prefabs/UI/UIPrefab/FlyCoinUIPrefab", trCoinLayer);
            coin2.sprite = UIManager.Instance._AtlasHelper.GetSprite("Common_TX", iconStr);
            coin2.transform.position = start + new Vector3(0, 0, Random.Range(0, -20f));
            Vector3 y2 = coin2.transform.localPosition 
                + new Vector3(0f, Random.Range(30f, 100f), 0f) 
                + ((i == 0) ? Vector3.zero : new Vector3((float)Random.Range(-50, 50), (float)Random.Range(-50, 50), 0f));

            coin2.transform.localScale = Vector3.one;

            // 容错：预防此金币上人工/自动触发定格在主界面节点的情况
            Transform trCoin = coin2.transform;
            Vector3 finalV3 = final;
            coin2.transform.DOLocalMove(y2, (float)Random.Range(10, 60) * (17f / 150f), false).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                if (coin2.gameObject.activeSelf)
                {
                    trCoin.DOMove(finalV3, 0.5f, false).SetEase(Ease.OutQuad)
                        .OnComplete(() =>
                        {
                            //容错：针对既在主界面节点上飞币，可能不在主界面节点上定格的情况
                            if (coin2.gameObject.activeSelf)
                            {
                                coin2.gameObject.SetActive(false);
                                ObjectPoolManager.Instance.PushObj(coin2.gameObject);

                                ActionManager.Instance.CallMoneyFall();
                            }
                        });
                }
            });
            if (coin2.transform)
                list.Add(coin2.transform);
        }

        // All coins rise over t = 0.1 s, wait 0.2 s and then fly for 1 s, so each one lands about
        // 1.3 s after launch.
        float t = 0.1f;
        foreach (Transform item in list)
        {
            // Each coin gets a fast 0.1 s, 150-unit rise, then a 1 s flight to the target after a
            // 0.2 s delay. Its first rise above is killed, so this is the one sequence that moves it.
            DOTween.Kill(item);
            item.DOLocalMove(item.localPosition + new Vector3(0f, 150f, 0f), t, false)
                .SetEase(Ease.OutCubic)
                .OnComplete(delegate
                {
                    if (item.gameObject.activeSelf)
                    {
                        item.DOMove(final, 1f, false).SetDelay(0.2f).SetEase(Ease.OutQuad).
                            OnComplete((() =>
                            {
                                //容错：针对既在主界面节点上飞币，可能不在主界面节点上定格的情况
                                if (item.gameObject.activeSelf)
                                {
                                    item.gameObject.SetActive(false);
                                    ObjectPoolManager.Instance.PushObj(item.gameObject);

                                    ActionManager.Instance.CallMoneyFall();
                                }
                            }));
                    }
                });
        }

        // Raised once after the loop, so the gain is counted a single time whatever the coin
        // count.
        ActionManager.Instance.CallGain(gain);
    }
}
