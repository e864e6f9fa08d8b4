/// <summary>
/// 货车数据: the model id (1..3) of each truck on the loop path.
/// </summary>
public class TruckGroup
{
    public int[] truckModel = new int[0];
}
