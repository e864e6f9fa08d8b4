using System.Collections.Generic;
using UnityEngine;

public class ResearchChangeProxy: MonoBehaviour
{
    public MeshRenderer mr;
    public SkinnedMeshRenderer skmr;
    public Material baseM;
    public List<Material> materials;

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
    /// step must be a valid index into materials. Each call assigns a fresh copy.
    /// </summary>
    public void Refresh(int step)
    {
        mr.material = new Material(materials[step]);
    }
}
