/*
 * Generic JSON cache kept in SecurePlayerPrefs under one key per type argument, built from the
 * type's short Name, so two types with the same Name share a slot. Load reads and deserializes
 * that slot; Save, static or instance, writes it.
 */
using Newtonsoft.Json;
using UnityEngine;

public class CacheData<T>
{
    public static T Load()
    {
        string json = SecurePlayerPrefs.GetString(Key, string.Empty);
        return Load(json);
    }

    public static T Load(string json)
    {
        // When nothing is stored, the result is a new instance from T's parameterless constructor
        // rather than null.
        if (string.IsNullOrEmpty(json))
            return (T)System.Activator.CreateInstance(typeof(T));

        try
        {
            T deserializedObject = JsonConvert.DeserializeObject<T>(json);
            return deserializedObject;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("CacheData::Load - Could not load: " + typeof(T).Name + ", error: " + ex.Source);
            return default(T);
        }
    }

    public static void Save(string json)
    {
        SecurePlayerPrefs.SetString(Key, json);
    }

    private static string _key = null;
    private static string Key
    {
        get
        {
            if (_key == null)
                _key = string.Format("CachedData_{0}", typeof(T).Name);

            return _key;
        }
    }

    public static bool UsableCachedDataExists
    {
        get
        {
            // A parse failure makes Load return default(T), which is null for reference types, and
            // that makes this false.
            return Load() != null;
        }
    }


    public void Save()
    {
        SecurePlayerPrefs.SetString(Key, Json());
    }

    public string Json()
    {
        return JsonConvert.SerializeObject(this);
    }
}
