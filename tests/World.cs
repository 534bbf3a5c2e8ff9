using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one world at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world per test: its own save folder, the Player's runner, and the printed output.
/// </summary>
public abstract class World : IDisposable
{
    public static readonly string[] Slots = { "370 862", "540 1156", "710 862" };

    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid().ToString("N"));
    protected Runner Runner;
    private readonly StringWriter _out = new StringWriter();
    private readonly TextWriter _oldOut = Console.Out;

    protected World()
    {
        Directory.CreateDirectory(SaveDir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveDir);
        Console.SetOut(_out);
    }

    public void Dispose()
    {
        Console.SetOut(_oldOut);
        Directory.Delete(SaveDir, true);
    }

    /// <summary>
    /// Starts the Player, on a save holding the given JSON fields when there are any.
    /// </summary>
    protected void Start(string saveFields = null, int seed = 1)
    {
        if (saveFields != null)
        {
            File.WriteAllText(SavePath, "{" + saveFields + "}");
        }
        Runner = new Runner(seed);
    }

    /// <summary>
    /// A match on a save whose tutorial is done.
    /// </summary>
    protected void StartMatch(string saveFields = null, int seed = 1)
    {
        Start("\"tutorialOn\":false" + (saveFields == null ? "" : "," + saveFields), seed);
        Run("click btPlay");
    }

    /// <summary>
    /// All that the world has printed.
    /// </summary>
    protected string Log
    {
        get { return _out.ToString(); }
    }

    protected string SavePath
    {
        get { return Path.Combine(SaveDir, "save.json"); }
    }

    protected string Save
    {
        get { return File.ReadAllText(SavePath); }
    }

    /// <summary>
    /// Runs the lines and returns what they printed.
    /// </summary>
    protected string Run(params string[] lines)
    {
        int mark = _out.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Runner.Execute(line);
        }
        return _out.ToString().Substring(mark);
    }

    protected static GameObject Find(string path)
    {
        return Host.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>(true))
            .Select(t => t.gameObject).FirstOrDefault(go => go.name == path || PathOf(go.transform).EndsWith("/" + path));
    }

    private static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    protected static string TextOf(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    protected static bool Active(string path)
    {
        GameObject go = Find(path);
        return go != null && go.activeInHierarchy;
    }

    protected static string Trigger(string path)
    {
        return Find(path).GetComponent<Animator>().lastTrigger;
    }

    protected static T The<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static CubeController Cube
    {
        get { return The<CubeController>(); }
    }

    /// <summary>
    /// The face now shown, or null.
    /// </summary>
    protected static PlaneController ActiveFace()
    {
        return Cube.GetComponentsInChildren<PlaneController>().FirstOrDefault();
    }

    /// <summary>
    /// Runs frames until the condition holds; false after the time limit.
    /// </summary>
    protected bool WaitUntil(Func<bool> condition, float seconds = 10)
    {
        for (float t = 0; t < seconds; t += Runner.FrameTime)
        {
            if (condition())
            {
                return true;
            }
            Runner.Wait(Runner.FrameTime);
        }
        return condition();
    }

    /// <summary>
    /// The swipe that brings a hidden slot to a visible one: 4 to the right (Left), 3 to the left
    /// (Right), 5 to the left (UpLeft).
    /// </summary>
    protected static string SwipeToFront(int slot)
    {
        switch (slot)
        {
            case 3: return "swipe 700 900 300 900";
            case 4: return "swipe 300 900 700 900";
            default: return "swipe 300 700 300 1100";
        }
    }

    /// <summary>
    /// A swipe that the system cancels instead of ending.
    /// </summary>
    protected static void CanceledSwipe(float x1, float y1, float x2, float y2)
    {
        foreach (Touch touch in new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x1, y1) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(x2, y2) }, new Touch { phase = TouchPhase.Canceled, position = new Vector2(x2, y2) } })
        {
            Host.SetInput(new[] { touch });
            Host.Frame(Runner.FrameTime);
        }
    }

    /// <summary>
    /// Waits for the next face, turns it to the front and taps it when its scale is under the given one.
    /// </summary>
    protected string TapFace(float scale = 1.15f)
    {
        Assert.True(WaitUntil(() => ActiveFace() != null));
        PlaneController face = ActiveFace();
        int slot = Cube.GetIntTypeByFace(face.faceNumber);
        if (slot < 0)
        {
            Run(SwipeToFront(Array.IndexOf(Cube.facesOrder, face.faceNumber)));
            Run("wait 0.3");
            slot = Cube.GetIntTypeByFace(face.faceNumber);
        }
        Assert.True(WaitUntil(() => face.transform.localScale.x < scale));
        return Run("tap " + Slots[slot]);
    }
}
