using UnityEngine;

/// <summary>
/// The world's scene controllers in one place: the truck and water-ship views, the excavators, the
/// trains and the camera, with the camera's start pose.
/// </summary>
public class OperationCenter : SingletonMonoBehavior<OperationCenter>
{
    public TruckCtrlView truckCtrl;
    public TruckCtrlView waterShipCtrl;
    public SandCtrlView excaCtrl;
    public TrainCtrlView trainCtrl;
    public int truckCount;
    public Transform truckParent;
    public Vector3 cameraEyePos, cameraLookAt;
    public Vector3 initCameraEyePos, initCameraLookAt;

    public CameraCtrl exCamera
    {
        get { return CameraCtrl.Instance; }
    }

    /// <summary>
    /// The camera starts from where the scene put it.
    /// </summary>
    public void InitProgress()
    {
        initCameraEyePos = cameraEyePos = exCamera.transform.position;
        initCameraLookAt = cameraLookAt = exCamera.transform.forward;
    }
}
