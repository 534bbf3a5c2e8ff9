// Stand-in for the Google Play Games plugin: the client interface, with only the calls
// PlayGamesPlatform makes.
using System;

namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI();

        void SaveGame(string fileName, byte[] data, Action<bool> callback);
    }
}
