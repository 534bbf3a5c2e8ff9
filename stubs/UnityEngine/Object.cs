// Stand-in for Unity's engine (UnityEngine): Object and GameObject (life, null checks, cloning, hierarchy look-ups). Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute
{
}

[AttributeUsage(AttributeTargets.Field)]
public sealed class HideInInspector : Attribute
{
}

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; } = "";

    // A destroyed object equals null, as in Unity; a live one only itself.
    public static bool operator ==(Object a, Object b)
    {
        bool aNull = ReferenceEquals(a, null);
        bool bNull = ReferenceEquals(b, null);
        if (aNull || bNull)
        {
            return aNull ? (bNull || b.destroyed) : a.destroyed;
        }
        return ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) => !(a == b);

    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

    public override bool Equals(object other) => ReferenceEquals(this, other);

    public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

    public override string ToString() => name + " (" + GetType().FullName + ")";

    // A GameObject goes at the frame's end; an asset, such as a texture, at once.
    public static void Destroy(Object obj)
    {
        if (obj is GameObject go)
        {
            Host.Destroy(go);
        }
        else
        {
            // A component here is only marked destroyed, at once, and stays in its GameObject's
            // list, so GetComponent and GetComponents still return it (comparing equal to null);
            // Unity removes it from its GameObject at the end of the frame.
            obj.destroyed = true;
        }
    }

    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? (target as Component)?.gameObject;
        if (go)
        {
            go.transform.root.gameObject.dontDestroy = true;
        }
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        foreach (GameObject go in Host.objects)
        {
            if (go.activeInHierarchy)
            {
                foreach (Component c in go.components)
                {
                    if (c is T found)
                    {
                        return found;
                    }
                }
            }
        }
        return null;
    }

    public static Object Instantiate(Object original)
    {
        GameObject source = original as GameObject ?? ((Component)original).gameObject;
        Dictionary<Object, Object> map = new();
        List<GameObject> made = new();
        GameObject root = CloneTree(source, null, map, made);
        root.name = source.name + "(Clone)";
        root.transform.position = source.transform.position;
        root.transform.rotation = source.transform.rotation;
        root.transform.localScale = source.transform.lossyScale;
        foreach (KeyValuePair<Object, Object> pair in map)
        {
            if (pair.Key is Component from && !(from is Transform))
            {
                CopyFields(from, (Component)pair.Value, map);
            }
        }
        if (Host.building == null)
        {
            Host.AwakeAll(made);
        }
        return map[original];
    }

    public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

    private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
    {
        Transform from = source.transform;
        GameObject go = from is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
        go.quiet = true;
        made.Add(go);
        go.tag = source.tag;
        go.activeSelf = source.activeSelf;
        if (from is RectTransform rect)
        {
            ((RectTransform)go.transform).anchoredPosition = rect.anchoredPosition;
        }
        map[source] = go;
        map[from] = go.transform;
        go.transform.SetParent(parent, false);
        go.transform.localPosition = from.localPosition;
        go.transform.localRotation = from.localRotation;
        go.transform.localScale = from.localScale;
        foreach (Component c in source.components.ToArray())
        {
            if (!(c is Transform))
            {
                map[c] = go.AddComponent(c.GetType());
            }
        }
        foreach (Transform child in from.children.ToArray())
        {
            CloneTree(child.gameObject, go.transform, map, made);
        }
        return go;
    }

    // Scripts: public and [SerializeField] fields; engine components: their whole state (not their events).
    private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
    {
        if (from is Behaviour b)
        {
            ((Behaviour)to).isEnabled = b.isEnabled;
        }
        BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
        {
            bool engine = t.Assembly == typeof(Object).Assembly;
            foreach (FieldInfo f in t.GetFields(flags))
            {
                bool copied = engine
                    ? !typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)
                    : (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField));
                if (copied)
                {
                    // Values are copied by reference, so a list, dictionary or plain class in a
                    // copied field ends up shared by original and clone, and readonly fields are
                    // copied too; Unity deep-copies serializable values and copies neither
                    // readonly nor unserializable fields.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }
    }

    private static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o && map.TryGetValue(o, out Object clone))
        {
            return clone;
        }
        if (value is Array array)
        {
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++)
            {
                if (copy.GetValue(i) is Object element && map.TryGetValue(element, out Object mapped))
                {
                    copy.SetValue(mapped, i);
                }
            }
            return copy;
        }
        return value;
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool quiet;
    internal bool dontDestroy;
    internal bool pendingDestroy;
    private Transform trans;

    public GameObject(string name) : this(name, null)
    {
    }

    /// <summary>
    /// Types in the list other than RectTransform are not added, unlike Unity, whose constructor
    /// adds each listed component.
    /// </summary>
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        Host.objects.Add(this);
        if (Host.building != null)
        {
            quiet = true;
            Host.building.Add(this);
        }
        // Only a RectTransform is asked for here: it stands in place of the Transform.
        trans = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
        trans.go = this;
        trans.awoken = true;
        this.components.Add(trans);
    }

    /// <summary>
    /// Any string is accepted as a tag, unlike Unity, which throws when the tag is not defined in
    /// its tag list.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public bool activeSelf { get; internal set; } = true;
    public Transform transform => trans;
    public GameObject gameObject => this;

    public bool activeInHierarchy
    {
        get { return activeSelf && (trans.parentT == null || trans.parentT.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value)
    {
        if (activeSelf == value)
        {
            return;
        }
        bool was = activeInHierarchy;
        activeSelf = value;
        Host.HierarchyChanged(this, was);
    }

    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    public Component AddComponent(Type componentType)
    {
        Component c = (Component)Activator.CreateInstance(componentType, true);
        c.go = this;
        components.Add(c);
        if (c is MonoBehaviour mb)
        {
            Host.behaviours.Add(mb);
        }
        if (Host.building != null && !quiet)
        {
            quiet = true;
            Host.building.Add(this);
        }
        if (!quiet && activeInHierarchy)
        {
            Host.Awaken(c);
        }
        else if (!(c is MonoBehaviour))
        {
            c.awoken = true;
        }
        return c;
    }

    public T GetComponent<T>()
    {
        foreach (Component c in components)
        {
            if (c is T found)
            {
                return found;
            }
        }
        return default(T);
    }

    public T[] GetComponents<T>()
    {
        List<T> found = new();
        foreach (Component c in components)
        {
            if (c is T t)
            {
                found.Add(t);
            }
        }
        return found.ToArray();
    }

    public T GetComponentInParent<T>()
    {
        for (Transform t = trans; t != null; t = t.parentT)
        {
            if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found)
            {
                return found;
            }
        }
        return default(T);
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        List<T> found = new();
        Collect(this, includeInactive, found);
        return found.ToArray();
    }

    private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
    {
        if (!includeInactive && !go.activeInHierarchy)
        {
            return;
        }
        found.AddRange(go.GetComponents<T>());
        foreach (Transform child in go.trans.children)
        {
            Collect(child.gameObject, includeInactive, found);
        }
    }

    // The first active object of that name.
    public static GameObject Find(string name)
    {
        foreach (GameObject go in Host.objects)
        {
            // The name is matched whole; Unity's Find also reads '/' in the name as a path through
            // the hierarchy, which this stub does not.
            if (go.name == name && go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        GameObject[] all = FindGameObjectsWithTag(tag);
        return all.Length > 0 ? all[0] : null;
    }

    /// <summary>
    /// A tag that is not defined gives an empty array here, and null from FindGameObjectWithTag,
    /// unlike Unity, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        List<GameObject> found = new();
        foreach (GameObject go in Host.objects)
        {
            if (go.tag == tag && go.activeInHierarchy)
            {
                found.Add(go);
            }
        }
        return found.ToArray();
    }
}
