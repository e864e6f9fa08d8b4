/// <summary>
/// Marker for the plain-class singletons of Singleton&lt;T&gt;.
/// </summary>
public interface ISingleton
{
}
