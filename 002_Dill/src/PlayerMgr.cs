/*
 * Singleton manager whose Init calls InitMsg; InitMsg and every other method have empty bodies.
 */
using UnityEngine;

public class PlayerMgr : Singleton<PlayerMgr>
{
    public void Init()
    {
        InitMsg();
    }

    public void Clear()
    {

    }

    public void InitMsg()
    {

    }

    public void ClearMsg()
    {

    }

    public void StartBattle()
    {

    }

    public void OnUpdate()
    {

    }
}
