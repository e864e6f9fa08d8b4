using System.Collections.Generic;
using UnityEngine;

public class ResearchChangeProxy: MonoBehaviour
{
    public MeshRenderer mr;
    public SkinnedMeshRenderer skmr;
    public Material baseM;
    public List<Material> materials;
    public int index;
    public Vector3 sphere;
    private Material stepM;

    /// <summary>
    /// Keeps a copy of the starting material so Refresh(false) can restore it.
    /// </summary>
    private void Awake()
    {
        baseM = new Material(mr.material);
    }

    public void Refresh(bool show)
    {
        if(show == true)
        {
        }
        else
        {
            mr.material = baseM;
        }
    }
    
    /// <summary>
    /// step must be a valid index into materials. Each call assigns a fresh copy and destroys the
    /// one the call before made.
    /// </summary>
    public void Refresh(int step)
    {
        if (stepM != null)
            Destroy(stepM);
        mr.material = stepM = new Material(materials[step]);
    }

    public void SetSphereVector(Vector3 pos)
    {
        sphere = pos;
    }

    public void SetRender(Material material, Mesh mesh)
    {
        mr.sharedMaterial = material;
    }

    public void ResetRender()
    {
        mr.sharedMaterial = baseM;
    }
}
