/// <summary>
/// Whether a manager hurries the road pieces (no such manager skill here: never).
/// </summary>
public class ManagerData : Singleton<ManagerData>
{
    public bool managerUrgently;
}
