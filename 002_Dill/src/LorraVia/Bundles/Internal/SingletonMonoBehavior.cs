/*
 * Awake sets the Instance shared by every T to whatever FindObjectOfType returns, so Instance
 * stays null until one such object awakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LorraVia.Bundles.Internal
{
    public class SingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _Instance;

        public static T Instance
        {
            get { return _Instance; }
        }

        protected virtual void Awake()
        {
            SingletonMonoBehavior<T>._Instance = MonoBehaviour.FindObjectOfType<T>();
        }
    }
}
