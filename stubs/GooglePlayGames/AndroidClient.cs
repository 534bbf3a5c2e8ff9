// Stand-in for the Google Play Games plugin: the Android bridge the device client wraps. Plain:
// there is no Android device here.
namespace GooglePlayGames.Android
{
    public class AndroidClient
    {
    }
}
