/*
 * Holds the current and previous game state. SwitchState lets a Lua global function approve each
 * requested transition and choose the resulting state, then applies it through SwitchSceneState.
 */
using UnityEngine;
using XLua;

public partial class GameStateMgr : Singleton<GameStateMgr>
{
    public GameState curState;
    private GameState preState;

    public void Init()
    {
        curState = GameState.Loading;
        preState = GameState.None;
    }

    public void Clear()
    {
        curState = GameState.None;
        preState = GameState.None;
    }

    public void SwitchState(GameState state)
    {
        if (LuaManager.luaEnv != null)
        {
            LuaFunction luaFunc = LuaManager.luaEnv.Global.Get<LuaFunction>(LuaGameController.GameStateChange);
            object[] ret = luaFunc?.Call(curState, state);
            // With no Lua environment, a missing function, a false first result or fewer than two
            // results, both states stay unchanged.
            if (ret != null && ret.Length > 1 && (bool)(ret[0]))
            {
                preState = curState;
                curState = (GameState)System.Convert.ToInt32(ret[1]);
                SwitchSceneState(curState);
            }
        }
    }
}
