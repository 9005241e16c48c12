// Stand-in for Easy Save 2 (ES2): "file.es?tag=TAG" paths kept as a JSON object of tags in a file under Application.persistentDataPath.
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string path)
    {
        string tag;
        string file = FilePath(path, out tag);
        return File.Exists(file) && (tag == null || Read(file)[tag] != null);
    }

    public static T Load<T>(string path)
    {
        string tag;
        string file = FilePath(path, out tag);
        JToken value = Read(file)[tag ?? ""];
        if (value == null) throw new IOException("ES2: no data for " + path);
        return value.ToObject<T>();
    }

    public static void Save<T>(T data, string path)
    {
        string tag;
        string file = FilePath(path, out tag);
        JObject all = Read(file);
        all[tag ?? ""] = data == null ? JValue.CreateNull() : JToken.FromObject(data);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, all.ToString());
    }

    // Splits "file.es?tag=TAG&encrypt=true" into the full file path and the tag (encrypt is ignored).
    static string FilePath(string path, out string tag)
    {
        tag = null;
        int q = path.IndexOf('?');
        if (q >= 0)
        {
            foreach (string part in path.Substring(q + 1).Split('&'))
                if (part.StartsWith("tag=")) tag = part.Substring(4);
            path = path.Substring(0, q);
        }
        return Path.Combine(Application.persistentDataPath, path);
    }

    static JObject Read(string file)
    {
        return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
    }
}
