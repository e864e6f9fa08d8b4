/*
 * Groups the sand-layer views of one layer and combines their results. Awake registers this
 * transform with SandLayerModel. SetProgress pushes progress to every view and restarts a
 * coroutine that animates the views one frame apart. The query methods gather dig progress, dig
 * position and depth across the views. Recycle resets the views and empties the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SandLayerProxy: MonoBehaviour
{
    public int layerID;
    private List<SandLayerView> viewList;
    private Coroutine coDelay;
    
    private void Awake()
    {
        // The transform is added on every Awake, and nothing in this class removes it from
        // sandList.
        var model = AppFacade.Instance.GetModel<SandLayerModel>();
        model.sandList.Add(transform);
    }
    
    public void Recycle()
    {
        // Only Recycle allows a null list. The other methods iterate viewList without a check.
        if (viewList != null)
        {
            foreach (var view in viewList)
            {
                view.Recycle();
            }
            
            viewList.Clear();
        }
    }
    
    public float DigProgress(float _perDig, float _progress)
    {
        float progress = 0;

        // Keeps the last non-negative view result in list order and stops at the first negative
        // one. For example, 0.3, 0.6, -1 returns 0.6.
        foreach (var view in viewList)
        {
            var viewProgress = view.GetDigProgressPos(_perDig, _progress);
            
            if (viewProgress >= 0)
                progress = viewProgress;
            else
                break;
        }
        
        return progress;
    }

    public bool ReduceSand(float prorgess)
    {
        bool bl = true;

        foreach (var view in viewList)
        {
            // The &= still runs every view's tween after a false result. The result is true only
            // if each view returns true, and true for an empty list.
            bl &= view.ScaleAnim(prorgess);
        }
        
        return bl;
    }
    
    IEnumerator DelayScaleAnim()
    {
        // Starts one view's width animation per frame instead of all in the same frame.
        for(var i = 0; i < viewList.Count; i++)
        {
            var view = viewList[i];
            
            view.ScaleAnim();

            if (viewList.Count == layerID)              //合并土层view
                break;

            if (i < viewList.Count - 1)
            {
                yield return null;
            }
            else                                        //最后一个
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Re-enables this component before pushing progress to every view, then starts the staggered
    /// animation in place of one still running.
    /// </summary>
    public void SetProgress(float progress)
    {
        // Re-enabling here lets the coroutine start even if the component was disabled, since
        // StartCoroutine on a disabled MonoBehaviour fails.
        this.enabled = true;
        
        foreach(var view in viewList)
            view.SetProgress(layerID, progress);
        
        // Stopping the old coroutine keeps two staggered passes from running over the same views.
        if (coDelay != null)
            StopCoroutine(coDelay);
        coDelay = StartCoroutine(DelayScaleAnim());
    }
    
    //获取当前土层的挖掘位置
    public float GetSandLayerDigPos()
    {
        // Starting from 0 means an empty list, or only negative positions, returns 0.
        float pos = 0;
        
        foreach (var view in viewList)
        {
            var _pos = view.GetDigPos();
            
            if (_pos > pos)
                pos = _pos;
        }
        
        return pos;
    }
    
    //获取当前土层的挖掘深度
    public float GetSandLayerDepth()
    {
        // Deepest value wins; starting at 0 makes an empty list or all-negative depths return 0.
        float depth = 0;
        
        foreach (var view in viewList)
        {
            var _depth = view.GetDepth();
            
            if (_depth > depth)
                depth = _depth;
        }
        
        return depth;
    }
}
