// Stand-in for the Unity engine's Application, PlayerPrefs and Resources: not the engine; levels and prefabs are
// what the host registers, and PlayerPrefs live in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Application
{
    static string dataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn");
    static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

    // Set by Quit, so that a host loop can stop.
    public static bool quitRequested;

    // Setting it (even to the same folder) drops the PlayerPrefs in memory: the next use reads that folder's file.
    public static string persistentDataPath
    {
        get => dataPath;
        set
        {
            dataPath = value;
            PlayerPrefs.Forget();
        }
    }

    public static void RegisterLevel(string name, Action loader) => levels[name] = loader;

    // Clears the scene as Engine.Clear does, then calls the loader the host registered.
    public static void LoadLevel(string name)
    {
        if (!levels.TryGetValue(name, out Action loader))
        {
            Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered.");
            return;
        }
        Engine.Clear();
        loader();
    }

    public static void Quit()
    {
        foreach (MonoBehaviour mb in Engine.Behaviours())
            if (mb.awoken && !mb.destroyed) Engine.Send(mb, "OnApplicationQuit");
        PlayerPrefs.Save();
        quitRequested = true;
    }
}

public static class Resources
{
    static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

    public static void Register(string path, Object prefab) => prefabs[path] = prefab;
    public static Object Load(string path) => prefabs.TryGetValue(path, out Object prefab) && prefab != null ? prefab : null;
}

// The file has a line per key: type (i, f or s), tab, key, tab, value (no key or value holds a tab or a newline).
public static class PlayerPrefs
{
    static Dictionary<string, object> values;

    static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
    static Dictionary<string, object> Values => values ?? (values = Read());

    internal static void Forget() => values = null;

    public static void SetInt(string key, int value) => Values[key] = value;
    public static void SetFloat(string key, float value) => Values[key] = value;
    public static void SetString(string key, string value) => Values[key] = value ?? "";
    public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
    public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
    public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    public static bool HasKey(string key) => Values.ContainsKey(key);
    public static void DeleteAll() => Values.Clear();

    public static void Save()
    {
        IEnumerable<string> lines = Values.Select(e => (e.Value is int ? "i" : e.Value is float ? "f" : "s") + "\t" + e.Key + "\t"
            + (e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture)));
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, lines);
    }

    static Dictionary<string, object> Read()
    {
        Dictionary<string, object> read = new Dictionary<string, object>();
        if (!File.Exists(FilePath)) return read;
        foreach (string[] parts in File.ReadAllLines(FilePath).Select(line => line.Split('\t')).Where(p => p.Length == 3))
        {
            string key = parts[1], text = parts[2];
            if (parts[0] == "s") read[key] = text;
            else if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) read[key] = i;
            else if (parts[0] == "f" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) read[key] = f;
        }
        return read;
    }
}
