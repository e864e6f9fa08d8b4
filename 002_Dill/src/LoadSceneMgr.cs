/*
 * Loads a scene either synchronously or in a coroutine, then asks GameStateMgr to switch to the
 * caller's state. The asynchronous path marks the state LoadingScene and broadcasts the load
 * progress each frame.
 */
using System.Collections;
using UnityEngine;

public class LoadSceneMgr : Singleton<LoadSceneMgr>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

    //nextState是scene加载完，要转换的state
    public void LoadScene(string sceneName, GameState nextState, bool syn = false)
    {
        if (syn)
            LoadSceneSyn(sceneName, nextState);
        else
            CoDelegator.Coroutine(LoadSceneAsyn(sceneName, nextState));
    }

    private void LoadSceneSyn(string sceneName, GameState nextState)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
        GameStateMgr.Instance.SwitchState(nextState);
    }

    private IEnumerator LoadSceneAsyn(string sceneName, GameState nextState)
    {
        GameStateMgr.Instance.curState = GameState.LoadingScene;
        float progress = 0;
        AsyncOperation op = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
        op.allowSceneActivation = false;
        while (!op.isDone)
        {
            // While activation is held back, Unity's progress stops at 0.9, so dividing by 0.9
            // rescales it to 0–1; for example, 0.45 becomes 0.5.
            progress = Mathf.Clamp01(op.progress / 0.9f);
            EventMgr.Instance.DispatchEvent(EGeneralEvent.LoadingSceneProcess, progress);
            // At 0.9 the scene may activate, and after a 0.3-second wait the state switch is
            // requested.
            if (op.progress >= 0.9f)
            {
                op.allowSceneActivation = true;
                yield return new WaitForSeconds(0.3f);
                GameStateMgr.Instance.SwitchState(nextState);
            }
            yield return null;
        }
    }

}
