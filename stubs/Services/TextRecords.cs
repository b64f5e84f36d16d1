// Part of the service stand-ins: the plain text file that FileBasedPrefs and the Cognito dataset
// keep their values in, one record a line, fields split by tabs (backslash, tab and line breaks
// escaped), under "<user home>/.local/share/unity-standin/" unless a variable names the place.
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class TextRecords
{
    internal static string PathFor(string variable, string defaultName)
    {
        string path = System.Environment.GetEnvironmentVariable(variable);
        if (string.IsNullOrEmpty(path))
        {
            string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
            path = Path.Combine(home, ".local", "share", "unity-standin", defaultName);
        }
        return path;
    }

    // The records of a file with fieldCount fields each; none when the file doesn't exist.
    internal static List<string[]> Read(string path, int fieldCount)
    {
        List<string[]> records = new List<string[]>();
        if (!File.Exists(path))
        {
            return records;
        }
        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
        {
            string[] fields = line.Split('\t');
            if (fields.Length == fieldCount)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = Unescape(fields[i]);
                }
                records.Add(fields);
            }
        }
        return records;
    }

    internal static void Write(string path, IEnumerable<string[]> records)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        StringBuilder text = new StringBuilder();
        foreach (string[] fields in records)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                text.Append(i == 0 ? "" : "\t").Append(fields[i].Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"));
            }
            text.Append('\n');
        }
        File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
    }

    private static string Unescape(string text)
    {
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\\' && i + 1 < text.Length)
            {
                i++;
                c = text[i] == 't' ? '\t' : text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i];
            }
            result.Append(c);
        }
        return result.ToString();
    }
}
