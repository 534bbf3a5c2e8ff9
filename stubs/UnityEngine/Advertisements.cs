// Stand-in for Unity's ads package (UnityEngine.Advertisements): an ads service with no network; every ad shown reports Finished at once. Not Unity's code; written from the game's calls.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult
{
    Failed,
    Skipped,
    Finished
}

public class ShowOptions
{
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    public static bool isInitialized { get; private set; }

    public static void Initialize(string gameId, bool testMode = false) => isInitialized = true;

    public static bool IsReady() => isInitialized;

    public static void Show(string placementId, ShowOptions options)
    {
        Console.WriteLine("Advertisement: showing " + (placementId ?? "video"));
        options?.resultCallback?.Invoke(ShowResult.Finished);
    }

    internal static void ResetState() => isInitialized = false;
}
