using UnityEngine;

/// <summary>
/// Preferences access for saved data. No key exists for ciphering them, so values are kept as
/// they are given.
/// </summary>
public static class SecurePlayerPrefs {
    public static string GetString(string key, string defaultValue) {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value) {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
