// Stand-in for the Google Play Games plugin: the device client. Unreachable while
// Application.isEditor is true, so every call throws.
using System;
using GooglePlayGames.Android;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native
{
    /// <summary>
    /// This stub throws on construction and on every call, unlike the plugin's device client, which
    /// works.
    /// </summary>
    public class NativeClient : IPlayGamesClient
    {
        public NativeClient(PlayGamesClientConfiguration config, AndroidClient androidClient)
        {
            throw new NotSupportedException("no Android device");
        }

        public void Authenticate(Action<bool> callback)
        {
            throw new NotSupportedException("no Android device");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            throw new NotSupportedException("no Android device");
        }

        public void ShowLeaderboardUI()
        {
            throw new NotSupportedException("no Android device");
        }

        public void SaveGame(string fileName, byte[] data, Action<bool> callback)
        {
            throw new NotSupportedException("no Android device");
        }
    }
}
