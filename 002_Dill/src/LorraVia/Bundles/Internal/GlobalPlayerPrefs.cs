using UnityEngine;

namespace LorraVia.Bundles.Internal
{
    /// <summary>
    /// The bundle's saved values, kept in the game's PlayerPrefs under their own keys.
    /// </summary>
    public static class GlobalPlayerPrefs
    {
        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }
    }
}
