using UnityEngine;

/// <summary>
/// A truck model whose renderers take the lawn's grass material (one of six).
/// </summary>
public class TruckMakeMeganTrans : MonoBehaviour
{
    public Material grassMat1, grassMat2, grassMat3, grassMat4, grassMat5, grassMat6;
    public Renderer[] Renderss = new Renderer[0];
}
