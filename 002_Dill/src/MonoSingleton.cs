/// <summary>
/// Another name for Singleton&lt;T&gt;: MonoSingleton&lt;T&gt;.Instance is the same instance.
/// </summary>
public class MonoSingleton<T> : Singleton<T> where T : ISingleton, new()
{
}
