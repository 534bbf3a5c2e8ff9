// Stand-in for Unity's engine (UnityEngine.Assertions): the namespace the game imports, with one check. Not Unity's code; written from the game's calls.
namespace UnityEngine.Assertions;

public static class Assert
{
    public static void IsTrue(bool condition, string message = null)
    {
        if (!condition)
        {
            Debug.LogError("Assertion failed: " + (message ?? "value was false"));
        }
    }
}
