/*
 * Builds one T eagerly in the static initializer and returns that same object from every Instance
 * get.
 */
namespace LorraVia.Bundles.Internal
{
    public interface ISingleton
    {
    }

    public class Singleton<T> : ISingleton where T : ISingleton, new()
    {
        private static T _instance = new T();

        public static T Instance
        {
            get { return _instance; }
        }
    }
}
