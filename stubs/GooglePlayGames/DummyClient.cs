// Stand-in for the Google Play Games plugin: the editor's client. It logs every call and never
// signs in, so every request answers false.
using System;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback)
        {
            Logger.d("DummyClient.Authenticate: no sign-in in the editor.");
            callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Logger.d("DummyClient.ReportScore: " + score + " to " + board + " not sent.");
            callback(false);
        }

        public void ShowLeaderboardUI()
        {
            Logger.d("DummyClient.ShowLeaderboardUI: no leaderboard in the editor.");
        }

        public void SaveGame(string fileName, byte[] data, Action<bool> callback)
        {
            Logger.d("DummyClient.SaveGame: " + fileName + " (" + data.Length + " bytes) not saved.");
            callback(false);
        }
    }
}
