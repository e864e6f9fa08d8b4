/*
 * Holds the runtime parts of one machine piece: its sand particle system, the forklift-base
 * materials and the button Animators that get MachineBtnAnimEvent listeners. Init ties it to a
 * MachineCtrlView and wires these up, and RefreshSpeed retunes the Animator and material tint for
 * a speed multiplier. Recycle removes the listeners and clears the controller's target truck.
 * ProductBaseBrick hands base brick production to the first type-2 entrance under the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MachineView : MonoBehaviour
{
    public void Init(MachineCtrlView _ctrlView)
    {
        this.ctrlView = _ctrlView;
        this.psSand = GameMethodData.GetGameObjectByName<ParticleSystem>(base.transform, "Paticle_Sand_Product");
        // One material copy per Init is shared by every renderer whose name contains
        // Prefab_Base_Forklift.
        Material material = new Material(Resources.Load<Material>(string.Format("Loader/Scene/Material/Shader_Effect_Forklift_{0}", GoldData.gameMode)));
        MeshRenderer[] componentsInChildren = GetComponentsInChildren<MeshRenderer>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            if (componentsInChildren[i].name.Contains("Prefab_Base_Forklift"))
            {
                componentsInChildren[i].material = material;
            }
        }
        if (this.psSand != null)
        {
            // The sand particles start stopped and hidden; ShowPsSand turns the object on later.
            this.psSand.Stop(true);
            this.psSand.gameObject.SetActive(false);
        }
        if (this.ctrlView != null)
        {
            Transform transform = this.ctrlView.transform.Find("Prefab_MachineBase_00");
            if (transform != null)
            {
                // A cached list is filled with the base's Animators that have a controller and a
                // BtnOrder name, then cleared so the cache is left empty.
                List<Animator> list = ObjectHandler.FindCachePrefab<List<Animator>>("List<Animator>");
                transform.GetComponentsInChildren<Animator>(true, list);
                Animator[] array = list.FindAll((Animator _animator) => _animator.runtimeAnimatorController != null && _animator.name.Contains("BtnOrder")).ToArray<Animator>();
                for (int j = 0; j < array.Length; j++)
                {
                    // A listener is added on every Init. btnAnimList avoids listing the same
                    // Animator twice, and setAnimListen tells Recycle there is something to
                    // remove.
                    MachineBtnAnimEvent animatorEventListen = array[j].gameObject.AddComponent<MachineBtnAnimEvent>();
                    animatorEventListen.Init(this);
                    if (!this.btnAnimList.Contains(array[j]))
                    {
                        this.btnAnimList.Add(array[j]);
                    }
                    this.setAnimListen = true;
                }
                list.Clear();
            }
        }
    }

    public void Recycle()
    {
        if (this.psSand != null)
        {
            this.psSand.Stop(true);
        }
        if (this.setAnimListen)
        {
            for (int i = 0; i < this.btnAnimList.Count; i++)
            {
                if (this.btnAnimList[i].gameObject.GetComponent<MachineBtnAnimEvent>() != null)
                {
                    UnityEngine.Object.Destroy(this.btnAnimList[i].gameObject.GetComponent<MachineBtnAnimEvent>());
                }
            }
            this.btnAnimList.Clear();
            this.setAnimListen = false;
        }
        if (this.ctrlView != null)
        {
            // Recycling any machine clears the controller's target truck, which stops Hide and
            // Loop handling until a new truck is set.
            this.ctrlView.targetTruck = null;
            this.ctrlView = null;
        }
    }

    public void ShowPsSand(bool show)
    {
        if (this.psSand != null)
        {
            this.psSand.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Needs an Animator on this object. Idle plays at 0.2 × speed, load start and end at 1.7 / (2
    /// × speed) times the state's multiplier, move at 2 times it, and other states at 2. For
    /// example, speed 2 gives idle 0.4 and loading 0.425 × multiplier.
    /// </summary>
    public void RefreshSpeed(float speed)
    {
        this.speedMul = speed;
        ForkliftView component = base.transform.GetComponent<ForkliftView>();
        if (component != null)
        {
            component.RefreshSpeed();
        }
        AnimatorStateInfo currentAnimatorStateInfo = base.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        if (currentAnimatorStateInfo.IsName("ForkLift_Idle"))
        {
            base.GetComponent<Animator>().speed = 0.2f * this.speedMul;
        }
        else if (currentAnimatorStateInfo.IsName("ForkLift_Load_Start"))
        {
            float speedMultiplier = currentAnimatorStateInfo.speedMultiplier;
            base.GetComponent<Animator>().speed = 1.7f * (1f / (2f * this.speedMul)) * speedMultiplier;
        }
        else if (currentAnimatorStateInfo.IsName("ForkLift_Load_End"))
        {
            float speedMultiplier2 = currentAnimatorStateInfo.speedMultiplier;
            base.GetComponent<Animator>().speed = 1.7f * (1f / (2f * this.speedMul)) * speedMultiplier2;
        }
        else if (currentAnimatorStateInfo.IsName("ForkLift_Move"))
        {
            float speedMultiplier3 = currentAnimatorStateInfo.speedMultiplier;
            base.GetComponent<Animator>().speed = 2f * speedMultiplier3;
        }
        else
        {
            base.GetComponent<Animator>().speed = 2f;
        }
        MeshRenderer[] componentsInChildren = GetComponentsInChildren<MeshRenderer>(true);
        Material material = new Material(Resources.Load<Material>(string.Format("Loader/Scene/Material/Shader_Effect_Forklift_{0}", GoldData.gameMode)));
        // Overlay intensity is speedMul minus 1, so 0 at normal speed and 1 at double.
        material.SetFloat("_OverlayIntensity", this.speedMul - 1f);
        // The previous refresh's material is replaced below, so it goes.
        if (this.speedMaterial != null)
        {
            UnityEngine.Object.Destroy(this.speedMaterial);
        }
        this.speedMaterial = material;
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            if (componentsInChildren[i].name.Contains("Prefab_Base_Forklift"))
            {
                componentsInChildren[i].material = material;
            }
        }
    }

    public void ProductBaseBrick()
    {
        if (this.ctrlView != null && this.ctrlView.targetTruck != null)
        {
            // Entrances are searched fresh from the controller's children, inactive ones included,
            // unlike MachineCtrlView.ProductBaseBrick's cached list.
            MachineEntranceView machineEntranceView = this.ctrlView.GetComponentsInChildren<MachineEntranceView>(true).ToList<MachineEntranceView>().Find((MachineEntranceView _entrance) => _entrance.brickTypeID == 2);
            if (machineEntranceView != null)
            {
                machineEntranceView.ProductBaseBrick();
                DataHandler.Instance.PlayerData.landscapePoints.AddPoint(this.ctrlView.worldID, "A1", 5);
            }
        }
    }

    public MachineCtrlView ctrlView;

    private ParticleSystem psSand;

    private List<Animator> btnAnimList = new List<Animator>();

    public bool setAnimListen;

    /// <summary>
    /// Multiplier from the last RefreshSpeed; 0 until then.
    /// </summary>
    private float speedMul;

    private Material speedMaterial;
}
