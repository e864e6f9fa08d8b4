/*
 * Keeps the child bricks of a pile and shows the first few of them. It sends the shown bricks
 * flying to the current building in a coroutine that splits the game's brick count among them.
 * Recycle cancels a flight still pending and hides every brick.
 */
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

  /// <summary>
  /// Each child is a brick of the pile, kept with its place.
  /// </summary>
  private void Awake()
  {
    foreach (Transform child in transform)
    {
      BrickPileBrickView brick = new BrickPileBrickView();
      brick.tr = child;
      brick.defaultPoint = new PointData { pos = child.localPosition };
      brickList.Add(brick);
    }
  }

  public void Recycle()
  {
    // Stops a flight that has not started yet, so it can't run on bricks that are being reset.
    if (coDelay != null)
      StopCoroutine(coDelay);
    coDelay = null;
    foreach (BrickPileBrickView brick in brickList)
      brick.Reset();
    ShowBrick(0);
  }

  /// <summary>
  /// Shows one brick a carried brick, as many as the pile has.
  /// </summary>
  public void ShowBrick(int count)
  {
    curShowCount = Mathf.Min(count, brickList.Count);
    for (int index = 0; index < brickList.Count; ++index)
      brickList[index].Show(index < curShowCount);
  }

  public void FlyToBuilding(float maxTime)
  {
    brickFlyTime = maxTime;
    // The target is read here, so a later change of the current building does not redirect this
    // flight.
    targetBuilding = BuildingCtrl.Instance.curBuilding;
    coDelay = StartCoroutine(Delay(0f));
  }

  private IEnumerator Delay(float seconds)
  {
    var brickPileProxy = this;
    yield return (object) new WaitForSeconds(seconds);
    int curBrickCount = Global.gameSystem.curBrickCount;
    int num;
    if (curBrickCount <= 20)
    {
      // One brick each, nothing left over to spread.
      num = 1;
      curBrickCount = 0;
    }
    else
    {
      // Example: 47 bricks give 2 each with 7 left over, so the first 7 shown bricks carry 3 each
      // and the rest carry 2.
      num = curBrickCount / 20;
      curBrickCount %= 20;
    }
    for (int index = 0; index < brickPileProxy.curShowCount; ++index)
    {
      if (num > 0)
      {
        int count = num;
        if (curBrickCount > 0)
        {
          ++count;
          --curBrickCount;
        }
        // The delay grows as the index falls. With 5 shown, index 4 leaves at once and index 0
        // leaves after 0.24 s.
        brickPileProxy.brickList[index].Fly(brickPileProxy.targetBuilding, count, 0.03f * (float) ((brickPileProxy.curShowCount - index - 1) * 2), brickPileProxy.brickFlyTime);
      }
      else
        brickPileProxy.brickList[index].gameObject.SetActive(false);
    }
  }
}
