using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class BrickPileProxy : MonoBehaviour
{
  private List<BrickPileBrickView> brickList = new List<BrickPileBrickView>();
  private int curShowCount;
  private float brickFlyTime;
  private BuildingView targetBuilding;
  private Coroutine coDelay;

  private void Awake()
  {
  }

  public void Recycle()
  {
  }

  public void ShowBrick(int count)
  {
  }

  public void FlyToBuilding(float maxTime)
  {
  }

  /// <summary>
  /// Runs as a coroutine. The brick count is read after the wait, so changes made during the delay
  /// still count.
  /// </summary>
  private IEnumerator Delay(float seconds)
  {
    var brickPileProxy = this;
    yield return (object) new WaitForSeconds(seconds);
    int curBrickCount = Global.gameSystem.curBrickCount;
    int num;
    if (curBrickCount <= 20)
    {
      num = 1;
    }
    else
    {
      num = curBrickCount / 20;
      curBrickCount %= 20;
    }
    for (int index = 0; index < brickPileProxy.curShowCount; ++index)
    {
      if (curBrickCount > 0)
      {
        int count = num;
        if (curBrickCount > 0)
        {
          ++count;
          --curBrickCount;
        }
        // Later bricks start sooner. With 10 shown, index 0 waits 0.54 s and index 9 starts at
        // once.
        brickPileProxy.brickList[index].Fly(brickPileProxy.targetBuilding, count, 0.03f * (float) ((brickPileProxy.curShowCount - index - 1) * 2), brickPileProxy.brickFlyTime);
      }
      else
        brickPileProxy.brickList[index].gameObject.SetActive(false);
    }
  }
}
