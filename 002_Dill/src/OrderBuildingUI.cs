/*
 * Routes a world-space button's clicks to one settable action: Awake points the parent canvas at
 * the main camera and hooks the Button, SetAction replaces the action, and Recycle detaches and
 * hides the object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OrderBuildingUI : MonoBehaviour
{
    private Button btnClick;
    private Action clickAction;

    private void Awake()
    {
        GetComponentInParent<Canvas>().worldCamera = Camera.main;
        btnClick = transform.GetComponent<Button>();
        btnClick.onClick.AddListener(OnClick);
    }

    public void Recycle()
    {
        ComUtils.FillRayIgnore(transform);
        transform.localScale = Vector3.one;
        transform.SetParent(null);
        gameObject.SetActive(false);
    }

    public void SetAction(Action _action)
    {
        clickAction = _action;
    }

    private void OnClick()
    {
        if (clickAction != null)
            clickAction();
    }
}
