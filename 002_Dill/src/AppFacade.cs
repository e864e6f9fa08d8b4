using System.Collections.Generic;

/// <summary>
/// The game's shared data models, one of each type, made on first use.
/// </summary>
public class AppFacade : Singleton<AppFacade>
{
    private readonly Dictionary<System.Type, object> models = new Dictionary<System.Type, object>();

    public T GetModel<T>() where T : new()
    {
        if (!models.TryGetValue(typeof(T), out object model))
            models[typeof(T)] = model = new T();
        return (T)model;
    }
}
