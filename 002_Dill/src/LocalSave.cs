using UnityEngine;

/// <summary>
/// Static-only wrapper. Every member is static and no instance state is kept.
/// </summary>
public class LocalSave
{
	public static void DeleteAll() {
    }

    public static float GetFloat(string key, float defaultValue = 0) {
        return default;
    }

    public static int GetInt(string key, int defaultValue = 0) {
        return default;
    }

    /// <summary>
    /// The object overloads pair with SetInt(object, int). Keep them consistent when one changes.
    /// </summary>
    public static int GetInt(object obj, int defaultValue = 0) {
        return default;
    }

    public static string GetString(string key, string defaultValue = "") {
        return default;
    }

    public static bool GetBool(string key, bool defaultValue = false) {
        return default;
    }

    public static bool HasKey(string key) {
        return default;
    }

    public static void SetFloat(string key, float value) {
    }

    public static void SetInt(string key, int value) {
    }

    public static void SetInt(object obj, int value) {
    }

    public static void SetString(string key, string value) {
    }

    public static void SetBool(string key, bool value) {
    }
}
