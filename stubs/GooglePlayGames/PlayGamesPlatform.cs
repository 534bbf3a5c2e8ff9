// Stand-in for the Google Play Games plugin: the platform entry point (sign-in, leaderboard, cloud
// save), forwarding to the client that PlayGamesClientFactory picks. Written from the game's calls.
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform instance;

        private readonly IPlayGamesClient client;

        private PlayGamesPlatform(IPlayGamesClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Created on first use (or by Activate) with the default configuration.
        /// </summary>
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    Activate();
                }
                return instance;
            }
        }

        public static void Activate()
        {
            if (instance == null)
            {
                Logger.d("Activating PlayGamesPlatform.");
                PlayGamesClientConfiguration config = PlayGamesClientConfiguration.DefaultConfiguration;
                instance = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient(config));
            }
        }

        public void Authenticate(Action<bool> callback)
        {
            client.Authenticate(callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            client.ReportScore(score, board, callback);
        }

        public void ShowLeaderboardUI()
        {
            client.ShowLeaderboardUI();
        }

        /// <summary>
        /// Writes data to the player's cloud save under fileName; callback(true) once stored.
        /// </summary>
        public void SaveGame(string fileName, byte[] data, Action<bool> callback)
        {
            client.SaveGame(fileName, data, callback);
        }
    }
}
