using UnityEngine;

/// <summary>
/// Stand-in for the research look of a vehicle part (issue 12 joins ResearchChangeProxy.cs): the
/// members the trucks call. Drop this file once that one is joined with them.
/// </summary>
public class ResearchChangeProxy : MonoBehaviour
{
    public int index;
    public MeshRenderer mr;
    public Material baseM;
    public Vector3 sphere;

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
