/// <summary>
/// Singleton&lt;T&gt; under another name: GlobalSingleton&lt;T&gt;.GetInstance() is the one instance.
/// </summary>
public class GlobalSingleton<T> : Singleton<T> where T : ISingleton, new()
{
}
