/*
 * Calls link.Init once at start, then re-lays the link every frame between outTr and inTr at scale
 * 100 with the inspector offsets, so moving either transform updates it live.
 */
using UnityEngine;

public class TestLink : MonoBehaviour
{
    public ResearchLinkProxy link;
    public Transform outTr;
    public Transform inTr;
    
    public float offsetIn, offsetOut;
    
    void Start()
    {
        Debug.LogError("sadads");
        link.Init();
    }

    void Update()
    {
        link.SetLink(outTr, inTr, 100, offsetOut, offsetIn);
    }
}
