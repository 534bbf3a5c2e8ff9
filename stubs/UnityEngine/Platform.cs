// Stand-in for Unity's engine (UnityEngine): Time, Input, Screen, Application, QualitySettings, Debug and the Android bridge. Not Unity's code; written from the game's calls.
using System;
using System.IO;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime => Host.deltaTime;
    public static float unscaledDeltaTime => Host.unscaledDeltaTime;
    public static float time => (float)Host.time;
    public static float unscaledTime => (float)Host.unscaledTime;
    public static int frameCount => Host.frameCount;

    public static float timeScale
    {
        get { return Host.timeScale; }
        set { Host.timeScale = Math.Max(0f, value); }
    }
}

public enum TouchPhase
{
    Began,
    Moved,
    Stationary,
    Ended,
    Canceled
}

public struct Touch
{
    public int fingerId { get; set; }
    public Vector2 position { get; set; }
    public TouchPhase phase { get; set; }
}

public enum KeyCode
{
    None = 0,
    Escape = 27
}

// The key given to Host.SetInput is pressed and released within its frame.
public static class Input
{
    public static int touchCount => Host.touches.Length;
    public static Touch[] touches => (Touch[])Host.touches.Clone();

    public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == Host.key;
}

public static class Screen
{
    /// <summary>
    /// Fixed portrait size; Unity reports the current display or window, which can differ and
    /// change at run time.
    /// </summary>
    public static int width => 1080;
    public static int height => 1920;
}

public static class QualitySettings
{
    public static int vSyncCount { get; set; } = 1;
}

public enum RuntimePlatform
{
    OSXPlayer = 1,
    IPhonePlayer = 8,
    LinuxEditor = 16
}

public static class Application
{
    /// <summary>
    /// Fixed values: the game always sees itself in the editor on Linux, whatever the host.
    /// </summary>
    public static bool isEditor => true;
    public static RuntimePlatform platform => RuntimePlatform.LinuxEditor;
    public static int targetFrameRate { get; set; } = -1;

    public static string persistentDataPath
    {
        get
        {
            string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
            }
            Directory.CreateDirectory(path);
            return path;
        }
    }

    // The Player's loop ends; the process goes on.
    public static void Quit() => Host.QuitRequested = true;

    /// <summary>
    /// Only prints the URL; Unity hands it to the device's browser or registered handler.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
}

public static class Debug
{
    public static void Log(object message) => Console.Out.WriteLine(Text(message));

    public static void LogError(object message) => Console.Error.WriteLine(Text(message));

    private static string Text(object message) => message == null ? "Null" : message.ToString();
}

// The device bridge: there is no Android device here, so every use throws.
public class AndroidJavaObject
{
    public AndroidJavaObject(string className, params object[] args) => throw NoDevice();

    public void Call(string methodName, params object[] args) => throw NoDevice();

    public T Call<T>(string methodName, params object[] args) => throw NoDevice();

    public T CallStatic<T>(string methodName, params object[] args) => throw NoDevice();

    public T GetStatic<T>(string fieldName) => throw NoDevice();

    internal static NotSupportedException NoDevice() => new NotSupportedException("no Android device");
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className)
    {
    }
}
