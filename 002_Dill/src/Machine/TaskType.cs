/// <summary>
/// What a task counts.
/// </summary>
public enum TaskType
{
    UnloadTruck
}
