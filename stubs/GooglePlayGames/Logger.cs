// Stand-in for the Google Play Games plugin: its logger, writing to the engine's Debug log with a
// prefix.
namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        private const string K_Prefix = "[Play Games Plugin] ";

        public static void d(string msg)
        {
            UnityEngine.Debug.Log(K_Prefix + msg);
        }
    }
}
