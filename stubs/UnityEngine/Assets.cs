// Stand-in for Unity's engine (UnityEngine): Resources (files in the output's Resources folder), TextAsset, Sprite and JsonUtility (System.Text.Json over fields). Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine;

public class TextAsset : Object
{
    private readonly byte[] data;

    public TextAsset(string text) => data = Encoding.UTF8.GetBytes(text ?? "");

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
        if (Directory.Exists(Root))
        {
            foreach (string file in Files(Root))
            {
                string relative = Path.GetRelativePath(Root, file).Replace('\\', '/');
                int dot = relative.LastIndexOf('.');
                if ((dot > relative.LastIndexOf('/') ? relative.Substring(0, dot) : relative) == path && Make(typeof(T), file) is T found)
                {
                    return found;
                }
            }
        }
        return null;
    }

    public static T[] LoadAll<T>(string path) where T : Object
    {
        List<T> found = new();
        string folder = Path.Combine(Root, path);
        if (Directory.Exists(folder))
        {
            foreach (string file in Files(folder))
            {
                if (Make(typeof(T), file) is T item)
                {
                    found.Add(item);
                }
            }
        }
        return found.ToArray();
    }

    private static List<string> Files(string folder)
    {
        List<string> files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        files.RemoveAll(f => f.EndsWith(".meta", StringComparison.Ordinal));
        files.Sort((a, b) => string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)));
        return files;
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

// Like Unity's: fields only (public ones and [SerializeField] private ones), no properties.
public static class JsonUtility
{
    private static readonly JsonSerializerOptions Compact = Options(false);
    private static readonly JsonSerializerOptions Pretty = Options(true);

    private static JsonSerializerOptions Options(bool indented)
    {
        DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
        resolver.Modifiers.Add(FieldsOnly);
        return new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = indented,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = resolver
        };
    }

    private static void FieldsOnly(JsonTypeInfo info)
    {
        if (info.Kind != JsonTypeInfoKind.Object)
        {
            return;
        }
        for (int i = info.Properties.Count - 1; i >= 0; i--)
        {
            object member = info.Properties[i].AttributeProvider;
            if (member is PropertyInfo || (member is FieldInfo f && f.IsDefined(typeof(NonSerializedAttribute))))
            {
                info.Properties.RemoveAt(i);
            }
        }
        for (Type t = info.Type; t != null && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsDefined(typeof(SerializeField)))
                {
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = o => f.GetValue(o);
                    p.Set = (o, v) => f.SetValue(o, v);
                    info.Properties.Add(p);
                }
            }
        }
    }

    public static string ToJson(object obj, bool prettyPrint = false) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? Pretty : Compact);

    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Compact);

}
