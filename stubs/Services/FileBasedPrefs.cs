// Stand-in for the FileBasedPlayerPrefs asset (FileBasedPrefs, global namespace; the asset is not available here).
// A real key-value store kept in one plain text file, so what one start saves the next start reads.
// File: $FILEBASEDPREFS_PATH, else "<user home>/.local/share/unity-standin/filebasedprefs.txt".
// One line per key: "<type>\t<key>\t<value>" (type is bool, int, float or string; tab, newline and
// backslash escaped). The file is read once, on first use (again if the path variable changes), and
// rewritten at each Set. A Get of another type than was set returns the default value.
using System.Collections.Generic;
using System.Globalization;

public static class FileBasedPrefs
{
    private static readonly object gate = new object();
    private static Dictionary<string, KeyValuePair<string, string>> entries;
    private static string loadedPath;

    public static bool GetBool(string key, bool defaultValue = false)
    {
        string text = Read(key, "bool");
        return text == null ? defaultValue : text == "true";
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        int value;
        string text = Read(key, "int");
        return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    public static float GetFloat(string key, float defaultValue = 0f)
    {
        float value;
        string text = Read(key, "float");
        return text != null && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    public static string GetString(string key, string defaultValue = "")
    {
        string text = Read(key, "string");
        return text ?? defaultValue;
    }

    public static void SetBool(string key, bool value)
    {
        Write(key, "bool", value ? "true" : "false");
    }

    public static void SetInt(string key, int value)
    {
        Write(key, "int", value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SetFloat(string key, float value)
    {
        Write(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
    }

    public static void SetString(string key, string value)
    {
        Write(key, "string", value ?? "");
    }

    public static void DeleteAll()
    {
        lock (gate)
        {
            Load();
            entries.Clear();
            Save();
        }
    }

    private static string Read(string key, string type)
    {
        lock (gate)
        {
            Load();
            KeyValuePair<string, string> entry;
            if (key != null && entries.TryGetValue(key, out entry) && entry.Key == type)
            {
                return entry.Value;
            }
            return null;
        }
    }

    private static void Write(string key, string type, string value)
    {
        lock (gate)
        {
            Load();
            entries[key] = new KeyValuePair<string, string>(type, value);
            Save();
        }
    }

    private static void Load()
    {
        string path = TextRecords.PathFor("FILEBASEDPREFS_PATH", "filebasedprefs.txt");
        if (entries != null && path == loadedPath)
        {
            return;
        }
        entries = new Dictionary<string, KeyValuePair<string, string>>();
        loadedPath = path;
        foreach (string[] record in TextRecords.Read(path, 3))
        {
            entries[record[1]] = new KeyValuePair<string, string>(record[0], record[2]);
        }
    }

    private static void Save()
    {
        List<string[]> records = new List<string[]>();
        foreach (KeyValuePair<string, KeyValuePair<string, string>> pair in entries)
        {
            records.Add(new[] { pair.Value.Key, pair.Key, pair.Value.Value });
        }
        TextRecords.Write(loadedPath, records);
    }
}
