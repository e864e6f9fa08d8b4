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

    /// <summary>
    /// Children: "Model" (with the idle particle and the propellers), "SpawnPos" (where it flies in
    /// from); the collider takes the taps.
    /// </summary>
    public void Init()
    {
        model = transform.Find("Model");
        psIdle = model.GetComponentInChildren<ParticleSystem>(true);
        m_collider = GetComponent<BoxCollider>();
        spawnPosTr = transform.Find("SpawnPos");
        spawnPos = spawnPosTr.localPosition;
        propellerViews = new List<PropellerView>(GetComponentsInChildren<PropellerView>(true));
        foreach (PropellerView propeller in propellerViews)
        {
            propeller.Init();
        }
    }

    public void Refresh()
    {
        if (show)
            Show();
        else
            Hide();
    }

    public void Recycle()
    {
        tweenerMove?.Kill();
        RunPropeller(false);
    }

    /// <summary>
    /// Flies in from the spawn point over maxTime seconds; taps count once it has landed.
    /// </summary>
    public void Show()
    {
        show = true;
        curTime = 0;
        model.localPosition = spawnPos;
        RunPropeller(true);
        tweenerMove?.Kill();
        tweenerMove = model.DOLocalMove(Vector3.zero, maxTime).OnComplete(delegate
        {
            curTime = maxTime;
            psIdle.Play();
        });
    }

    /// <summary>
    /// Flies back out to the spawn point and stops there.
    /// </summary>
    public void Hide()
    {
        show = false;
        psIdle.Stop();
        tweenerMove?.Kill();
        tweenerMove = model.DOLocalMove(spawnPos, maxTime).OnComplete(delegate
        {
            RunPropeller(false);
        });
    }

    private void RunPropeller(bool run)
    {
        foreach (PropellerView propeller in propellerViews)
        {
            propeller.Run(run);
        }
    }

    /// <summary>
    /// Hides the hint over the helicopter: it stops where it is.
    /// </summary>
    public void HideArrowText()
    {
        Recycle();
    }

    /// <summary>
    /// The office upgrade plays the model's "Upgrade" animation.
    /// </summary>
    public void PlayAnimator()
    {
        model.GetComponent<Animator>().Play("Upgrade");
    }

    /// <summary>
    /// Unity message: fires only when press and release both land on this object's collider, so a
    /// collider is required. The helicopter is the aircraft in the world: while the aircraft
    /// visits, a tap on it once landed does what the main screen's aircraft button does.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        if (!show || curTime < maxTime || !ADUpMgr.Instance.showFly)
            return;

        FindObjectOfType<Dill.PlayingUI.ADUpPanel>().OnAircraftClick();
    }
}
