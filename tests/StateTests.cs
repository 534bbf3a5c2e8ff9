/*
 * Checks the player state that GameManager keeps, mostly by calling its methods directly instead
 * of clicking through menus. Scene loading is checked through Host, to show that singletons
 * persist and none are duplicated. Saves are compared as text, so a reload followed by SaveLocal
 * must reproduce the file exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The player's state that GameManager holds: the mode purchases the menu tests leave out, the save,
/// the texts and the coin packs.
/// </summary>
public class StateTests : World
{
    [Fact]
    public void StartLoadsTheGameSceneAndKeepsTheMenusGameManager()
    {
        Start();
        GameManager menuGameManager = GameManager.Instance;
        Run("click btPlay");
        Assert.Equal("Game", Host.LoadedScene);
        Assert.Same(menuGameManager, GameManager.Instance);
        // Only one root with this name exists, so the Game scene adds no second GameManager.
        Assert.Single(Host.Roots(), go => go.name == "GameManager");
    }

    [Fact]
    public void ASingletonReadBeforeItsAwakeKeepsItselfAcrossScenes()
    {
        Host.Reset();
        Preloader early = null;
        // Instance is read right after AddComponent, inside the scene's own setup.
        Host.Scenes["Early"] = () => { new GameObject("Preloader").AddComponent<Preloader>(); early = Singleton<Preloader>.Instance; };
        Host.Scenes["Next"] = () => { };
        Host.LoadScene("Early");
        Host.LoadScene("Next");
        // Unity's bool conversion is false for a destroyed object, so this shows the early
        // instance survived loading Next.
        Assert.True(early);
        Assert.Same(early, Singleton<Preloader>.Instance);
    }

    [Theory]
    [InlineData(299, false, false)]
    [InlineData(500, true, true)]
    public void AModeIsBoughtOnlyWithEnoughCoins(int coins, bool bought, bool hardcore)
    {
        // 299 is one short of Turbo's 300, and 500 is exactly Hardcore's price, which leaves 0.
        Start("\"coins\":" + coins);
        GameManager gm = GameManager.Instance;
        bool paid = hardcore ? gm.BuyHardcoreMode(500) : gm.BuyTurboMode(300);
        Assert.Equal(bought, paid);
        Assert.Equal(bought, hardcore ? gm.GetHardcoreModeBought() : gm.GetTurboModeBought());
        Assert.Equal(bought ? 0 : coins, gm.GetCurrency());
    }

    [Fact]
    public void ASavedStateLoadsTheSame()
    {
        // 900 − 300 for Turbo − 250 for 25 shields leaves the 350 checked after the reload.
        Start("\"coins\":900");
        GameManager gm = GameManager.Instance;
        gm.BuyTurboMode(300);
        gm.BuyShields(25, 250);
        gm.SetTuboModeActive(true);
        gm.musicOn = false;
        gm.UnlockSkin(2);
        gm.SetScoreActual(42);
        string saved = Save;
        Start();
        gm = GameManager.Instance;
        Assert.Equal(350, gm.GetCurrency());
        Assert.Equal(25, gm.shields);
        Assert.True(gm.GetTurboModeBought() && gm.GetTurboModeActive());
        Assert.False(gm.musicOn);
        gm.SaveLocal();
        // A reload followed by SaveLocal must write the same text, so every saved field survives
        // the round trip.
        Assert.Equal(saved, Save);
    }

    [Fact]
    public void ALocalizedKeyHasItsTextAndAMissingOneSaysSo()
    {
        Start();
        Assert.Equal("Perfect", Singleton<LocalizationManager>.Instance.GetLocalizedValue("perfect"));
        Assert.Equal("Localized text not found", Singleton<LocalizationManager>.Instance.GetLocalizedValue("no_such_key"));
    }

    [Fact]
    public void ACoinPackIsUnpaidUnlessTheTestPays()
    {
        Start();
        string log = Run("click btPile");
        Assert.Contains("OnPurchaseFailed", log);
        Assert.Equal(0, GameManager.Instance.GetCurrency());
        // Completes the pile purchase, which adds 200 coins and saves them.
        UnityPurchasing.PayForTest("pile");
        Assert.Equal(200, GameManager.Instance.GetCurrency());
        Assert.Contains("\"coins\":200", Save);
    }
}
