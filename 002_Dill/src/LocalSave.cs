/*
 * Static wrappers over PlayerPrefs that add bool storage and object-keyed ints.
 */
using UnityEngine;

public class LocalSave
{
	public static void DeleteAll() {
        PlayerPrefs.DeleteAll();
    }

    public static float GetFloat(string key, float defaultValue = 0) {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public static int GetInt(string key, int defaultValue = 0) {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    /// <summary>
    /// The key is obj.ToString(), so an enum value is stored under its name and reads back what
    /// SetInt(object) wrote for it.
    /// </summary>
    public static int GetInt(object obj, int defaultValue = 0) {
        return PlayerPrefs.GetInt(obj.ToString(), defaultValue);
    }

    public static string GetString(string key, string defaultValue = "") {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    /// <summary>
    /// Bools are stored as ints and only a stored 1 reads true, so a stored 2 reads false. The
    /// default is mapped to 1 or 0 before the lookup.
    /// </summary>
    public static bool GetBool(string key, bool defaultValue = false) {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static bool HasKey(string key) {
        return PlayerPrefs.HasKey(key);
    }

    public static void SetFloat(string key, float value) {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SetInt(string key, int value) {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetInt(object obj, int value) {
        PlayerPrefs.SetInt(obj.ToString(), value);
    }

    public static void SetString(string key, string value) {
        PlayerPrefs.SetString(key, value);
    }

    public static void SetBool(string key, bool value) {
        // Writes 1 or 0, the pair of values GetBool reads.
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
