/*
 * Holds the current score and the best score as properties of a singleton.
 */
using UnityEngine;

public class ScoreMgr : Singleton<ScoreMgr>
{
    private int m_score;
    public int Score
    {
        get;
        set;
    }

    private int m_bestScore;
    public int BestScore{
        set;
        get;
    }

    public void Init()
    {
    }

    public void Clear()
    {

    }
}
