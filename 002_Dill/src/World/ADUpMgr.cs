/// <summary>
/// Stand-in for the ad boost manager (issue 14 joins ADUpMgr.cs, which holds this field): the
/// total speed-up multiplier the trucks add, none while no boost runs. Drop this file once that
/// one is joined.
/// </summary>
public class ADUpMgr : Singleton<ADUpMgr>
{
    public float totalSpeedUpMul;
}
