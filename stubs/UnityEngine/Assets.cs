// Stand-in for Unity's engine (UnityEngine): Resources (files in the output's Resources folder), TextAsset, Sprite and JsonUtility (System.Text.Json over fields). Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine;

public class TextAsset : Object
{
    private readonly byte[] data;

    internal TextAsset(string name, byte[] bytes)
    {
        this.name = name;
        data = bytes;
    }

    public byte[] bytes => data;
    public string text => new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
}

public class Sprite : Object
{
}

public static class Resources
{
    private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

    // `path` is the file's path under Resources/ without its extension.
    public static T Load<T>(string path) where T : Object
    {
        string full = Path.Combine(Root, path);
        string folder = Path.GetDirectoryName(full);
        if (Directory.Exists(folder))
        {
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(full) + ".*"))
            {
                if (Make(typeof(T), file) is T found)
                {
                    return found;
                }
            }
        }
        return null;
    }

    // Every file below the folder, ordered by file name.
    public static T[] LoadAll<T>(string path) where T : Object
    {
        List<T> found = new();
        string folder = Path.Combine(Root, path);
        if (Directory.Exists(folder))
        {
            string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            Array.Sort(files, (x, y) => string.CompareOrdinal(Path.GetFileName(x), Path.GetFileName(y)));
            foreach (string file in files)
            {
                if (Make(typeof(T), file) is T item)
                {
                    found.Add(item);
                }
            }
        }
        return found.ToArray();
    }

    private static Object Make(Type type, string file)
    {
        string name = Path.GetFileNameWithoutExtension(file);
        if (type.IsAssignableFrom(typeof(TextAsset)))
        {
            return new TextAsset(name, File.ReadAllBytes(file));
        }
        if (type.IsAssignableFrom(typeof(Sprite)))
        {
            return new Sprite { name = name };
        }
        return null;
    }
}

// Like Unity's for the game's data classes: their public fields.
public static class JsonUtility
{
    private static readonly JsonSerializerOptions Fields = new JsonSerializerOptions { IncludeFields = true };

    public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Fields);

    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Fields);
}
