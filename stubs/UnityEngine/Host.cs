// Stand-in for Unity's player loop (UnityEngine): the world's state, scene activation, messages, coroutines, destruction and the frame order; Host is the stand-in's own API for the Player and tests. Not Unity's code; written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine;

public static class Host
{
    public static readonly Dictionary<string, Action> Scenes = new();
    public static readonly List<string> GuiLabels = new();

    public static string LoadedScene { get; private set; }
    public static bool QuitRequested { get; internal set; }

    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> behaviours = new();
    internal static readonly List<AsyncOperation> loads = new();
    internal static List<GameObject> building;
    internal static double time;
    internal static double unscaledTime;
    internal static float deltaTime;
    internal static float unscaledDeltaTime;
    internal static float timeScale = 1;
    internal static int frameCount;
    internal static Touch[] touches = new Touch[0];
    internal static KeyCode key;

    private static readonly List<Coroutine> coroutines = new();
    private static readonly List<GameObject> toDestroy = new();
    private static readonly Dictionary<string, MethodInfo> methods = new();
    private static Touch[] nextTouches = new Touch[0];
    private static KeyCode nextKey;
    private static bool inEndOfFrame;

    public static void Reset()
    {
        foreach (GameObject go in objects)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
        }
        foreach (Coroutine c in coroutines)
        {
            c.done = true;
        }
        objects.Clear();
        behaviours.Clear();
        coroutines.Clear();
        toDestroy.Clear();
        loads.Clear();
        building = null;
        LoadedScene = null;
        time = unscaledTime = 0;
        deltaTime = unscaledDeltaTime = 0;
        timeScale = 1;
        frameCount = 0;
        touches = nextTouches = new Touch[0];
        key = nextKey = KeyCode.None;
        QuitRequested = false;
        GuiLabels.Clear();
        Random.InitState(0);
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = 1;
        Advertisement.ResetState();
    }

    public static void LoadScene(string name) => ActivateScene(name);

    public static void SetInput(Touch[] touches, KeyCode keyUp = KeyCode.None)
    {
        nextTouches = touches;
        nextKey = keyUp;
    }

    public static List<GameObject> Roots() => objects.FindAll(go => go.transform.parentT == null);

    public static void Frame(float unscaledDeltaTime)
    {
        Host.unscaledDeltaTime = unscaledDeltaTime;
        unscaledTime += unscaledDeltaTime;
        deltaTime = unscaledDeltaTime * timeScale;
        time += deltaTime;
        frameCount++;

        touches = nextTouches;
        key = nextKey;
        nextTouches = new Touch[0];
        nextKey = KeyCode.None;

        foreach (AsyncOperation op in loads.ToArray())
        {
            if (op.allowSceneActivation && op.allowedFrame < frameCount && loads.Remove(op))
            {
                ActivateScene(op.sceneName);
                op.isDone = true;
                op.progress = 1;
            }
        }

        bool startedAny = true;
        while (startedAny)
        {
            startedAny = false;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && b.awoken && Runnable(b))
                {
                    b.started = true;
                    startedAny = true;
                    Send(b, "Start");
                }
            }
        }

        // Each frame here sends only Start, Update and OnGUI; FixedUpdate and LateUpdate, which
        // Unity also calls, are never sent.
        foreach (MonoBehaviour b in behaviours.ToArray())
        {
            if (b.started && Runnable(b))
            {
                Send(b, "Update");
            }
        }

        foreach (Coroutine c in coroutines.ToArray())
        {
            if (!c.done && Ready(c))
            {
                Step(c);
            }
        }

        // OnGUI is sent once per frame in this stub, unlike Unity, which calls it once for each
        // GUI event, so usually several times a frame.
        GuiLabels.Clear();
        foreach (MonoBehaviour b in behaviours.ToArray())
        {
            if (b.started && Runnable(b))
            {
                Send(b, "OnGUI");
            }
        }

        inEndOfFrame = true;
        foreach (Coroutine c in coroutines.ToArray())
        {
            if (!c.done && c.wait is WaitForEndOfFrame && c.endOfFrame <= frameCount)
            {
                Step(c);
            }
        }
        inEndOfFrame = false;

        foreach (GameObject go in toDestroy.ToArray())
        {
            if (!go.destroyed)
            {
                DestroyTree(go);
            }
        }
        toDestroy.Clear();
        coroutines.RemoveAll(c => c.done);

        touches = new Touch[0];
        key = KeyCode.None;
    }

    private static bool Runnable(MonoBehaviour b)
    {
        if (b.destroyed || !b.isEnabled || !b.go.activeInHierarchy)
        {
            return false;
        }
        for (Transform t = b.go.transform; t != null; t = t.parentT)
        {
            if (t.go.pendingDestroy)
            {
                return false;
            }
        }
        return true;
    }

    // Every object not kept by DontDestroyOnLoad goes at once; then the builder runs and its objects wake.
    private static void ActivateScene(string name)
    {
        if (!Scenes.TryGetValue(name, out Action builder))
        {
            throw new ArgumentException("No scene named '" + name + "' in Host.Scenes");
        }
        foreach (GameObject go in objects.ToArray())
        {
            if (!go.destroyed && go.transform.parentT == null && !go.dontDestroy)
            {
                DestroyTree(go);
            }
        }
        LoadedScene = name;
        List<GameObject> built;
        building = new List<GameObject>();
        try
        {
            builder();
        }
        finally
        {
            built = building;
            building = null;
        }
        AwakeAll(built);
    }

    internal static void AwakeAll(List<GameObject> made)
    {
        foreach (GameObject go in made)
        {
            go.quiet = false;
        }
        foreach (GameObject go in made)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!c.awoken && !c.destroyed && go.activeInHierarchy)
                {
                    Awaken(c);
                }
            }
        }
    }

    internal static void Awaken(Component c)
    {
        c.awoken = true;
        if (c is MonoBehaviour b)
        {
            Send(b, "Awake");
            if (b.isEnabled && !b.destroyed && b.go.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }
    }

    // After SetActive or SetParent: first activation wakes (Awake, OnEnable), later ones OnEnable; deactivation stops coroutines.
    internal static void HierarchyChanged(GameObject go, bool wasActive)
    {
        bool active = go.activeInHierarchy;
        // Deactivation stops the coroutines below the object but sends no OnDisable in this stub,
        // unlike Unity, which calls OnDisable on each enabled behaviour that goes inactive.
        if (wasActive && !active)
        {
            foreach (Coroutine c in coroutines)
            {
                for (Transform t = c.owner.go.transform; t != null && !c.done; t = t.parentT)
                {
                    c.done = ReferenceEquals(t, go.transform);
                }
            }
        }
        else if (!wasActive && active)
        {
            Activated(go);
        }
    }

    private static void Activated(GameObject go)
    {
        if (!go.quiet)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (!c.awoken)
                {
                    Awaken(c);
                }
                else if (c is MonoBehaviour b && b.isEnabled)
                {
                    Send(b, "OnEnable");
                }
            }
        }
        foreach (Transform child in go.transform.children.ToArray())
        {
            if (child.go.activeInHierarchy)
            {
                Activated(child.go);
            }
        }
    }

    // Messages are found by name on the type and its bases, private ones too; an exception is logged, as Unity does.
    internal static void Send(Behaviour target, string message)
    {
        MethodInfo method = FindMethod(target.GetType(), message, false);
        if (method == null)
        {
            return;
        }
        try
        {
            if (method.Invoke(target, null) is IEnumerator routine)
            {
                ((MonoBehaviour)target).StartCoroutine(routine);
            }
        }
        catch (TargetInvocationException e)
        {
            LogException(e.InnerException ?? e);
        }
    }

    internal static MethodInfo FindMethod(Type type, string name, bool coroutine)
    {
        string key = type.AssemblyQualifiedName + ":" + name + ":" + coroutine;
        if (!methods.TryGetValue(key, out MethodInfo found))
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (found != null && coroutine && !typeof(IEnumerator).IsAssignableFrom(found.ReturnType))
                {
                    found = null;
                }
            }
            methods[key] = found;
        }
        return found;
    }

    private static void LogException(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine == null)
        {
            return null;
        }
        if (!owner.go.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
            return null;
        }
        Coroutine c = new Coroutine { owner = owner, routine = routine };
        coroutines.Add(c);
        Step(c);
        return c;
    }

    // Runs the coroutine to its next yield and records what it waits for.
    private static void Step(Coroutine c)
    {
        bool more;
        try
        {
            more = c.routine.MoveNext();
        }
        catch (Exception e)
        {
            LogException(e);
            more = false;
        }
        if (c.done)
        {
            return;
        }
        if (!more)
        {
            c.done = true;
            foreach (Coroutine waiting in coroutines.ToArray())
            {
                if (!waiting.done && ReferenceEquals(waiting.wait, c) && frameCount > waiting.yieldFrame)
                {
                    Step(waiting);
                }
            }
            return;
        }
        object current = c.routine.Current;
        c.wait = current is IEnumerator nested ? StartCoroutine(c.owner, nested) : current;
        c.yieldFrame = frameCount;
        c.yieldTime = time;
        c.endOfFrame = inEndOfFrame ? frameCount + 1 : frameCount;
    }

    private static bool Ready(Coroutine c)
    {
        if (c.wait is WaitForEndOfFrame || frameCount <= c.yieldFrame)
        {
            return false;
        }
        if (c.wait is WaitForSeconds w)
        {
            return time - c.yieldTime >= w.seconds - 1e-5;
        }
        if (c.wait is AsyncOperation op)
        {
            return op.isDone;
        }
        if (c.wait is Coroutine other)
        {
            return other.done;
        }
        return true;
    }

    internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
    {
        foreach (Coroutine c in coroutines)
        {
            if (ReferenceEquals(c.owner, owner) && match(c))
            {
                c.done = true;
            }
        }
    }

    internal static void Destroy(GameObject go)
    {
        if (!go || go.pendingDestroy)
        {
            return;
        }
        go.pendingDestroy = true;
        toDestroy.Add(go);
    }

    private static void DestroyTree(GameObject go)
    {
        foreach (Transform child in go.transform.children.ToArray())
        {
            DestroyTree(child.go);
        }
        foreach (Component c in go.components)
        {
            Kill(c);
        }
        go.destroyed = true;
        objects.Remove(go);
        go.transform.parentT?.children.Remove(go.transform);
    }

    /// <summary>
    /// Destroyed components get no OnDisable or OnDestroy in this stub, unlike Unity, which calls
    /// OnDestroy on a destroyed behaviour that had awoken.
    /// </summary>
    private static void Kill(Component c)
    {
        c.destroyed = true;
        if (c is MonoBehaviour b)
        {
            behaviours.Remove(b);
            StopCoroutines(b, x => true);
        }
    }
}
