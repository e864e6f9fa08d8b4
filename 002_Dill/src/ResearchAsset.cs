using UnityEngine;

/// <summary>
/// The look a research gives a vehicle part.
/// </summary>
public class ResearchAsset
{
    public Material material;
    public Mesh mesh;
}
