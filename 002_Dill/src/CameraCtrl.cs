/*
 * Moves and zooms the main view camera. Single-finger drag messages shift targetPos, clamped to
 * pan limits shifted by the current target area, and Update eases the camera toward it with a
 * decaying SmoothDamp velocity, or follows a target transform until it is close. Scroll and pinch
 * zoom keep the orthographic size between 2 and 4.5, and scroll zoom also shifts targetPos along
 * the view direction. In frames where the camera moved, Update also fades or hides world
 * billboards. Init subscribes to the control messages, and Clear, also run on destroy, removes
 * them and kills the size tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraCtrl : SingletonMonoBehavior<CameraCtrl>
{
    public Camera m_camera;
    private Vector2 downPoint;
    private float moveMul;
    private Vector3 lastPos;
    private Vector3 targetPos;
    private Vector3 velocity;
    private float smoothTime;
    /// <summary>
    /// Pan limits: targetPos.x stays between UP and DOWN and targetPos.z between LEFT and RIGHT,
    /// each shifted by the target area's offset (its z for x, its x for z).
    /// </summary>
    private const float LIMIT_POS_DOWN = -3f;
    private const float LIMIT_POS_RIGHT = 10f;
    private const float LIMIT_POS_LEFT = -12f;
    private const float LIMIT_POS_UP = -28f;
    private const float CAMERA_MAX_ORTHSIZE = 4.5f;
    private const float CAMERA_MIN_ORTHSIZE = 2f;
    private const float CAMERA_ORTHSIZE_SPEED = 0.5f;
    private const float CAMERA_CHANGE_TIME = 0.25f;
    public bool inDrag;
    public bool m_updateCamera;
    private Vector3 cameraDir;
    private Tweener tweener;
    private Transform targetTr;
    private ParticleSystem psUpgrade;
    private Touch lastTouch1;
    private Touch lastTouch2;
    private EventSystem eventSystem;
    private BaseEventData eventData;

    public void Init()
    {
        InitMsg();
        targetPos = new Vector3(-3.6f, 60f, -56.4f);
        transform.rotation = Quaternion.Euler(39f, 180f, 0f);
        smoothTime = 0.4f;
        lastPos = Vector3.zero;
        // A drag of 100 pixels pans 2 units.
        moveMul = 0.02f;
    }

    private void OnDestroy()
    {
        Clear();
    }

    public void Clear()
    {
        ClearMsg();
        if (tweener != null)
        {
            tweener.Kill();
        }
    }

    private void InitMsg()
    {
        MsgType.CtrlDown.AddListener(OnCtrlDown);
        MsgType.CtrlDrag.AddListener(OnCtrlDrag);
        MsgType.CtrlUp.AddListener(OnCtrlUp);
    }

    private void ClearMsg()
    {
        MsgType.CtrlDown.RemoveListener(OnCtrlDown);
        MsgType.CtrlDrag.RemoveListener(OnCtrlDrag);
        MsgType.CtrlUp.RemoveListener(OnCtrlUp);
    }

    private void OnCtrlUp(object[] _objs)
    {
        inDrag = false;
    }

    /// <summary>
    /// A finger down stops the glide and any follow, so the drag starts from where the camera is.
    /// </summary>
    private void OnCtrlDown(object[] _objs)
    {
        inDrag = false;
        velocity = Vector3.zero;
        targetTr = null;
    }

    private void OnCtrlDrag(object[] _objs)
    {
        inDrag = true;
        // Two-finger input is left to ScaleViewMobile.
        if (Input.touchCount >= 2)
        {
            return;
        }

        Touch? touch = null;
        // The last touch the helper visits is the one used.
        ComUtils.ForEachTouch((_touch, _touches) => { touch = _touch; });
        if (touch != null)
        {
            // Moves under 5 pixels on both axes count as no drag.
            float lenThresh = 5f;
            if (Mathf.Abs(touch.Value.deltaPosition.x) < lenThresh &&
                Mathf.Abs(touch.Value.deltaPosition.y) < lenThresh)
            {
                inDrag = false;
                return;
            }

            Vector3 targetOffset = BuildingArea.GetTargetOffset(InUIManager.Instance.nowTargetArea);
            // Screen axes are swapped for the turned camera: vertical drag moves x and horizontal
            // drag moves z. For example, a 50-pixel upward delta lowers x by 1.
            targetPos.x -= touch.Value.deltaPosition.y * moveMul;
            targetPos.x = Mathf.Clamp(targetPos.x, LIMIT_POS_UP + targetOffset.z, LIMIT_POS_DOWN + targetOffset.z);
            targetPos.z += touch.Value.deltaPosition.x * moveMul;
            targetPos.z = Mathf.Clamp(targetPos.z, LIMIT_POS_LEFT + targetOffset.x, LIMIT_POS_RIGHT + targetOffset.x);
        }
    }

    private void Update()
    {
        ScaleViewPC();
        ScaleViewMobile();
        // The pool is copied to an array before the loop.
        if (lastPos != transform.position)
        {
            ViewBillboard[] arr = ObjectPools.Instance.unShowBillboardList.ToArray();
            int cnt = arr.Length;
            for (int i = 0; i < cnt; ++i)
            {
                ViewBillboard bill = arr[i];
                if (bill.go.IsDestroyed() || !bill.go.activeInHierarchy)
                {
                    continue;
                }

                Vector3 screenPos = CameraCtrl.Instance.m_camera.WorldToViewportPoint(bill.go.transform.position);
                bool dir = screenPos.x >= 0 && screenPos.x <= 1 && screenPos.y >= 0 && screenPos.y <= 1;
                if (!bill.go.CompareTag(Consts.TAG_COIN_CONTAINER))
                {
                    if (bill.transform.parent == null)
                    {
                        continue;
                    }

                    // A billboard is fully visible and clickable when the camera forward and the
                    // direction from its parent to the camera are within 60 degrees (dot 0.5);
                    // otherwise it is half transparent and lets clicks through.
                    float dot = Vector3.Dot(CameraCtrl.Instance.m_camera.transform.forward,
                        (CameraCtrl.Instance.m_camera.transform.position - bill.transform.parent.position).normalized);
                    if (dot >= 0.5f)
                    {
                        CanvasGroup cg = bill.transform.GetComponent<CanvasGroup>();
                        cg.alpha = 1f;
                        cg.blocksRaycasts = true;
                    }
                    else
                    {
                        CanvasGroup cg = bill.transform.GetComponent<CanvasGroup>();
                        cg.alpha = 0.5f;
                        cg.blocksRaycasts = false;
                    }
                }
                else
                {
                    // Coin containers are shown only while inside the viewport's 0 to 1 square.
                    bill.go.SetActive(dir);
                }
            }

            // Camera-change triggers fire once per moved frame, before lastPos is updated.
            ClickManager.Instance.CheckTrigger(Consts.TAG_CAMERA_CHANGE);
            lastPos = transform.position;
        }

        if (targetTr != null)
        {
            // While following, the goal is the target's position; the follow ends once
            // ApproximatelyEx finds the camera's first child within 0.05 of it.
            targetPos = targetTr.position;
            if (targetTr.ApproximatelyEx(transform.GetChild(0).transform, 0.05f))
            {
                targetTr = null;
            }
            else
            {
                // The velocity decays by 11% each frame before SmoothDamp, which damps overshoot
                // after a drag. The target is targetPos itself: adding the velocity to it feeds the
                // velocity back and the camera runs away.
                velocity.x += (0 - velocity.x) * 0.11f;
                velocity.z += (0 - velocity.z) * 0.11f;
                transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime);
            }
        }
        else
        {
            Vector3 targetOffset = BuildingArea.GetTargetOffset(InUIManager.Instance.nowTargetArea);
            // The goal is clamped here too, because zoom and area changes move targetPos outside
            // the drag path.
            targetPos.x = Mathf.Clamp(targetPos.x, LIMIT_POS_UP + targetOffset.z, LIMIT_POS_DOWN + targetOffset.z);
            targetPos.z = Mathf.Clamp(targetPos.z, LIMIT_POS_LEFT + targetOffset.x, LIMIT_POS_RIGHT + targetOffset.x);
            velocity.x += (0 - velocity.x) * 0.11f;
            velocity.z += (0 - velocity.z) * 0.11f;
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime);
            // Tiny speeds are snapped to zero so the glide stops instead of creeping.
            if (Mathf.Abs(velocity.x) < 0.05f)
            {
                velocity.x = 0f;
            }

            if (Mathf.Abs(velocity.z) < 0.05f)
            {
                velocity.z = 0f;
            }
        }
    }

    /// <summary>
    /// Follows the unlock UI of the first area with the given card type at size 3.15; with no match
    /// the camera stays put.
    /// </summary>
    public void LookAtArea(ManagerCardType type)
    {
        ViewModelCameraCtrl.Instance.StopFollow();
        foreach (BuildingArea area in AreaManager.Instance.buildingAreas)
        {
            if (area.cardType != type)
            {
                continue;
            }

            LookAtTarget(area.transform.parent.Find("RelativeUI/UnLockUI"), 3.15f);
            break;
        }
    }

    public void LookAtTarget(Transform _target, float cameraSize)
    {
        targetTr = _target;
        targetPos = _target.position;
        if (tweener != null)
        {
            tweener.Kill();
        }

        // Size changes at 25 units per second, so going from 4.5 to 3.15 takes 0.054 seconds; a
        // new call kills the previous tween.
        tweener = DOTween.To(() => m_camera.orthographicSize, x => m_camera.orthographicSize = x, cameraSize, 25f)
            .SetSpeedBased(true).SetEase(Ease.Linear);
    }

    public void SetCameraLookPos(Vector3 pos, System.Action action = null)
    {
        // Ends any follow so Update eases to pos; the action is handed to HighlightSingleton.
        targetTr = null;
        targetPos = pos;
        HighlightSingleton.I.DoViewCamera(action);
    }

    public void LookToBuild(Vector3 _pos)
    {
        Vector3 offsetPos = new Vector3(0f, 0f, -17.28f);
        // The camera's y and z are both derived from the target's z offset. For example, z = 0
        // gives a base of -42.72, which sets y to -61.09 and z to -45.72.
        transform.DOMove(new Vector3(_pos.x, (_pos.z - offsetPos.z - 60f) * 1.43f, (_pos.z - offsetPos.z - 60f) - 3f),
            1.2f).SetEase(Ease.OutBack).OnComplete(delegate
        {
            // Update keeps easing toward targetPos, so it is moved to the tween's end point once
            // the move finishes; otherwise the camera would glide back to the old goal.
            targetPos.z = _pos.z - offsetPos.z - 60f - 3f;
            targetPos.x = _pos.x;
            targetPos.y = (_pos.z - offsetPos.z - 60f) * 1.43f;
        });
    }

    public void PlayUpgradeEffect(Vector3 pos)
    {
        // The cash effect under the first child is looked up and started once, on first use.
        if (psUpgrade == null)
        {
            psUpgrade = transform.GetChild(0).Find("PsUpgrade_Cash").GetComponent<ParticleSystem>();
            psUpgrade.Init();
            psUpgrade.Show();
        }

        psUpgrade.transform.localRotation = ComUtils.NormalRot;
        psUpgrade.transform.rotation = Quaternion.identity;
        psUpgrade.transform.position = pos;
        psUpgrade.transform.rotation = Quaternion.identity;
    }

    private void ChangeOrthSize(bool add = true)
    {
        float orthSize = m_camera.orthographicSize;
        float targetOrthSize = 0f;
        float speed = 0f;
        if (add)
        {
            targetOrthSize = CAMERA_MAX_ORTHSIZE;
            speed = 0.5f;
        }
        else
        {
            targetOrthSize = CAMERA_MIN_ORTHSIZE;
            speed = -0.5f;
        }

        // A local copy of the size is tweened to the limit over 0.25 seconds; each update sets the
        // camera size and slides the camera along cameraDir at 0.5 units per second, forward or
        // back. cameraDir stays zero until ScaleViewPC has handled a scroll.
        DOTween.To(() => orthSize, (_value) => orthSize = _value, targetOrthSize, CAMERA_CHANGE_TIME)
            .OnUpdate(delegate
            {
                m_camera.transform.localPosition += speed * cameraDir * Time.deltaTime;
                m_camera.orthographicSize = orthSize;
            });
    }

    public void ScaleViewPC()
    {
        if (Input.GetAxis("Mouse ScrollWheel") == 0)
        {
            return;
        }

        float cameraAngle = 39f;
        // cameraDir is the unit vector (0, cos 39°, -sin 39°).
        cameraDir = new Vector3(0, Mathf.Cos(cameraAngle * Mathf.Deg2Rad), -Mathf.Sin(cameraAngle * Mathf.Deg2Rad));
        float orthSize = m_camera.orthographicSize;
        // The scroll maps to a size: -0.5 or less gives the largest (4.5), 0.5 or more the smallest
        // (2). For example, a scroll of 0.1 gives Lerp(4.5, 2, 0.6) = 3.
        float num = Mathf.Lerp(CAMERA_MAX_ORTHSIZE, CAMERA_MIN_ORTHSIZE, Mathf.Clamp(Input.GetAxis("Mouse ScrollWheel"),
            -1f, 1f) + 0.5f);
        // The size comes from this frame's scroll alone, not from the current size.
        orthSize = num;
        orthSize = Mathf.Clamp(orthSize, CAMERA_MIN_ORTHSIZE, CAMERA_MAX_ORTHSIZE);
        // The goal then moves by -1.5 times the size change along cameraDir; for example, going
        // from 4.5 to 3 is a change of -1.5, which shifts targetPos by 2.25 × cameraDir.
        num = orthSize - m_camera.orthographicSize;
        m_camera.orthographicSize = orthSize;
        Vector3 offset = this.cameraDir * (-num * 1.5f);
        CameraCtrl.Instance.targetPos += offset;
    }

    /// <summary>
    /// Two fingers pinch: moving apart zooms in (a smaller size), 100 pixels for one unit.
    /// </summary>
    private void ScaleViewMobile()
    {
        if (Input.touchCount < 2)
        {
            return;
        }

        lastTouch1 = Input.GetTouch(0);
        lastTouch2 = Input.GetTouch(1);
        // The previous finger gap is rebuilt by taking each finger's delta off its position; for
        // example, fingers moving 50 pixels closer raise the size by 0.5, up to 4.5.
        float lastDis = ((lastTouch1.position - lastTouch1.deltaPosition) - (lastTouch2.position - lastTouch2.deltaPosition)).magnitude;
        float dis = (lastTouch1.position - lastTouch2.position).magnitude;
        m_camera.orthographicSize = Mathf.Clamp(m_camera.orthographicSize - (dis - lastDis) * 0.01f,
            CAMERA_MIN_ORTHSIZE, CAMERA_MAX_ORTHSIZE);
    }
}
