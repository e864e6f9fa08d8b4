using UnityEngine;

/// <summary>
/// Turns the fingers on the screen into the input messages: CtrlDown when the first goes down,
/// CtrlDrag each frame one is down, CtrlUp when the last is lifted.
/// </summary>
public class InputCtrl : MonoBehaviour
{
    private int lastCount;

    private void Update()
    {
        int count = Input.touchCount;
        if (count > 0 && lastCount == 0)
            Send.SendMsg(SendType.CtrlDown);
        if (count > 0)
            Send.SendMsg(SendType.CtrlDrag);
        if (count == 0 && lastCount > 0)
            Send.SendMsg(SendType.CtrlUp);
        lastCount = count;
    }
}
