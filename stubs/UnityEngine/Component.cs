// Stand-in for Unity's engine (UnityEngine): Component, Behaviour, MonoBehaviour, coroutine yield values and AsyncOperation. Not Unity's code; written from the game's calls.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Component : Object
{
    internal GameObject go;
    internal bool awoken;

    public GameObject gameObject => go;
    public Transform transform => go.transform;

    public override string name
    {
        get { return go.name; }
        set { go.name = value; }
    }

    public string tag
    {
        get { return go.tag; }
        set { go.tag = value; }
    }

    public T GetComponent<T>() => go.GetComponent<T>();

    public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

    public T[] GetComponents<T>() => go.GetComponents<T>();
}

public class Behaviour : Component
{
    internal bool isEnabled = true;

    public bool enabled
    {
        get { return isEnabled; }
        // Turning a behaviour off sends no OnDisable in this stub, unlike Unity, which calls
        // OnDisable when an enabled, active behaviour is disabled.
        set
        {
            if (isEnabled == value)
            {
                return;
            }
            isEnabled = value;
            if (value && awoken && !destroyed && go.activeInHierarchy)
            {
                Host.Send(this, "OnEnable");
            }
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

    public Coroutine StartCoroutine(string methodName)
    {
        MethodInfo method = Host.FindMethod(GetType(), methodName, true);
        if (method == null)
        {
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
            return null;
        }
        return Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
    }

    // Only that very enumerator object: a fresh iterator of the same method stops nothing.
    public void StopCoroutine(IEnumerator routine) => Host.StopCoroutines(this, c => ReferenceEquals(c.routine, routine));
}

public class YieldInstruction
{
}

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public sealed class WaitForEndOfFrame : YieldInstruction
{
}

public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal bool done;
    internal object wait;
    internal int yieldFrame;
    internal int endOfFrame;
    internal double yieldTime;

    internal Coroutine()
    {
    }
}

// Loading is instant: progress stays 0.9 until the scene is activated, on a frame after allowSceneActivation is true.
public class AsyncOperation : YieldInstruction
{
    internal readonly string sceneName;
    internal int allowedFrame;
    private bool allow = true;

    internal AsyncOperation(string sceneName)
    {
        this.sceneName = sceneName;
        allowedFrame = Host.frameCount;
    }

    public bool isDone { get; internal set; }
    public float progress { get; internal set; } = 0.9f;

    public bool allowSceneActivation
    {
        get { return allow; }
        set
        {
            if (value && !allow)
            {
                allowedFrame = Host.frameCount;
            }
            allow = value;
        }
    }
}
