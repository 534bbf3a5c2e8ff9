using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Offers an ad after a finished match; every third one plays at once.
/// </summary>
public class AdManager : Singleton<AdManager>
{
    private const string K_GameId = "1234567";
    private const string K_PlacementId = "video";

    private MenuController menuController;
    private int count;

    void Start()
    {
        Advertisement.Initialize(K_GameId);
    }

    public void SetMenuController(MenuController menu)
    {
        menuController = menu;
    }

    /// <summary>
    /// Called once per finished match: 2 plays the ad at once, 1 offers it, 0 when none is ready.
    /// </summary>
    public int CheckShowAd()
    {
        count++;
        if (count % 3 == 0)
        {
            return 2;
        }
        return Advertisement.IsReady() ? 1 : 0;
    }

    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(K_PlacementId, options);
    }

    private void HandleShowResult(ShowResult result)
    {
        menuController.ResetMenuAfterAdds(result == ShowResult.Failed);
    }

    public void DiscardAd()
    {
        count = 0;
    }
}
