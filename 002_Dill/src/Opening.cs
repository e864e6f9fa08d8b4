/// <summary>
/// Whether a view's opening has completed (taps on it count from then on).
/// </summary>
public class Opening
{
    public bool completed;

    public void SetCompleted()
    {
        completed = true;
    }
}
