// Stand-in for Unity's engine (UnityEngine.Assertions): the namespace the game imports, which the game names and does not call. Not Unity's code; written from the game's calls.
namespace UnityEngine.Assertions;

public static class Assert
{
}
