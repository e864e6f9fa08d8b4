/*
 * Makes a propeller look spun by swapping two child models. While running, a coroutine shows the
 * resting model and the blurred model for half a second each, in turn. Stopping ends that loop and
 * leaves the resting model shown. Init must run before Run so both models are found.
 */
using System.Collections;
using UnityEngine;

public partial class PropellerView : MonoBehaviour
{
    private Transform baseModel = null;
    private Transform runModel = null;

    /// <summary>
    /// The two models are the children "Base" (at rest) and "Run" (blurred).
    /// </summary>
    public void Init()
    {
        baseModel = transform.Find("Base");
        runModel = transform.Find("Run");
    }
    
    private bool run;
    private Coroutine coDelay;
    
    public void Run(bool _run = false)
    {
        run = _run;
        
        if (_run == true)
        {
            // This guard keeps repeated Run(true) calls from starting a second alternation loop.
            if(coDelay == null)
                coDelay = StartCoroutine(Delay());
        }
        else
        {
            if (coDelay != null)
            {
                StopCoroutine(coDelay);
                coDelay = null;
            }
            
            // Whatever half-cycle the loop was in, stopping always ends on the resting model.
            baseModel.gameObject.SetActive(true);
            runModel.gameObject.SetActive(false);
        }
    }

    IEnumerator Delay()
    {
        while (true)
        {
            baseModel.gameObject.SetActive(true);
            runModel.gameObject.SetActive(false);
        
            // A full cycle lasts one second: 0.5 s on each model.
            yield return new WaitForSeconds(0.5f);
        
            baseModel.gameObject.SetActive(false);
            runModel.gameObject.SetActive(true);
            
            yield return new WaitForSeconds(0.5f);
        }
    }
}
