// Stand-in for the Google Play Games plugin: the client configuration (the game configures nothing,
// so only the default exists).
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();

        private PlayGamesClientConfiguration()
        {
        }
    }
}
