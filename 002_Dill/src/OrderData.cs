/// <summary>
/// The order side of a building view, over OrderMgr: one order a world, paid and rolled again by
/// OrderInfo itself, so the view only takes the world's current order.
/// </summary>
public class OrderData : Singleton<OrderData>
{
    /// <summary>
    /// Buildings are picked by rarity (OrderMgr.GetBuilding): no list of unused ones is kept.
    /// </summary>
    public void RecordUnUsedIDList(int kind)
    {
    }

    public void CreateOneOrder(BuildingView building, bool init = true)
    {
        building.orderInfo = OrderMgr.Instance.GetOrderInfo(MachineMgr.curWorldID);
    }

    /// <summary>
    /// The reward was paid when the bricks reached the target (OrderInfo.CompleteOrder).
    /// </summary>
    public void CompleteOneOrder(BuildingView building, bool ad, int reward)
    {
    }

    /// <summary>
    /// Road pieces make no orders of their own here: one order a world.
    /// </summary>
    public void CreateRoadPieceOrder(RoadModelPiece piece, int index)
    {
    }
}
