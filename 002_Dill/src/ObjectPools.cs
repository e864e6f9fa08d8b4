using System.Collections.Generic;

/// <summary>
/// World billboards that fade or hide as the camera moves.
/// </summary>
public class ObjectPools : Singleton<ObjectPools>
{
    public List<ViewBillboard> unShowBillboardList = new List<ViewBillboard>();
}
