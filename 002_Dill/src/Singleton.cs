/// <summary>
/// The new() constraint requires T to have a public parameterless constructor.
/// </summary>
public class Singleton<T> : ISingleton where T : ISingleton, new()
{
	/// <summary>
	/// The static field is separate for each closed T. Instance yields default(T) until it is
	/// assigned.
	/// </summary>
	private static T _instance = default;
    public static T Instance {
        get {
            return _instance;
        }
    }

    public Singleton() {
    }
}
