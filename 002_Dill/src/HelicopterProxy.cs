using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class HelicopterProxy : MonoBehaviour
{
    private Transform model;

    private ParticleSystem psIdle;

    private BoxCollider m_collider;

    private Transform spawnPosTr;

    private Vector3 spawnPos;

    private List<PropellerView> propellerViews = new List<PropellerView>();

    private Tweener tweenerMove;

    private bool show = true;

    private float curTime;

    private float maxTime = 0.8f;

    public void Init()
    {
    }

    public void Refresh()
    {
    }

    public void Recycle()
    {
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    private void RunPropeller(bool run)
    {
    }

    /// <summary>
    /// Unity message: fires only when press and release both land on this object's collider, so a
    /// collider is required.
    /// </summary>
    private void OnMouseUpAsButton()
    {
    }
}
