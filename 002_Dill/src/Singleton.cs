/// <summary>
/// The new() constraint requires T to have a public parameterless constructor.
/// </summary>
public class Singleton<T> : ISingleton where T : ISingleton, new()
{
	/// <summary>
	/// The static field is separate for each closed T, created eagerly on first use of the type.
	/// </summary>
	private static T _instance = new T();
    public static T Instance {
        get {
            return _instance;
        }
    }

    public static T GetInstance() {
        return _instance;
    }

    public Singleton() {
    }
}
