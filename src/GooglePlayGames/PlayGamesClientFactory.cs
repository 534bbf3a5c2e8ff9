using GooglePlayGames;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames
{
    /// <summary>
    /// Creates the play services client instance for the current platform:
    /// a DummyClient in the editor, otherwise a NativeClient backed by AndroidClient.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient(
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration config)
        {
            // The editor always gets a DummyClient. Every other platform gets the native client
            // wrapping an AndroidClient, not only Android builds.
            if (UnityEngine.Application.isEditor)
            {
                Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new GooglePlayGames.BasicApi.DummyClient();
            }

            Logger.d("Creating Android IPlayGamesClient Client");
            return new GooglePlayGames.Native.NativeClient(config,
                new GooglePlayGames.Android.AndroidClient());
        }
    }
}
