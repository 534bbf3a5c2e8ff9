/*
 * Drives the menu scene through the Runner's text commands (click, back, swipe, wait, tap) and
 * checks what they leave behind: animator triggers, menu and shop positions, which objects are
 * active, texts and the saved JSON. Each test builds a fresh Player with World.Start, sometimes
 * seeding save fields first. Run returns only what its own commands printed, so log assertions see
 * just that step. The first tests follow one job from start to end; the theories after "The rules"
 * check the position and transition tables row by row.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of the SimpleMenu scene, one test an item, then the rules they rest on.
/// </summary>
public class MenuTests : World
{
    /// <summary>
    /// The finger moves 400 pixels along y = 900, leftward in FingerLeft and rightward in
    /// FingerRight; from the main menu the first reaches Options and the second the shop.
    /// </summary>
    private const string FingerLeft = "swipe 700 900 300 900", FingerRight = "swipe 300 900 700 900";

    /// <summary>
    /// Read afresh on each use, so it reflects the state after the latest Run.
    /// </summary>
    private static MenuPositon MenuAt => TouchScreenMenu.Instance.menuPosition;

    private static ShopPositon ShopAt => ShopMoveController.Instance.shopPosition;

    /// <summary>
    /// The movement type stored on a back button; it changes after each move, so the next press
    /// undoes the last screen.
    /// </summary>
    private static MovementType BackOf(string button) => Find(button).GetComponent<OptionsButton>().type;

    /// <summary>
    /// Find returns null when nothing matches, so a wrong path throws here and fails the test
    /// instead of yielding null.
    /// </summary>
    private static T On<T>(string path) where T : Component => Find(path).GetComponent<T>();

    // A match with no taps: three faces are missed and the menu comes back.
    private string Match() => Run("click btPlay", "wait 15");

    /// <summary>
    /// World points UNITY_PERSISTENT_DATA_PATH at SaveDir, so any screenshot the game writes lands
    /// in this folder.
    /// </summary>
    private string[] Pngs() => Directory.GetFiles(SaveDir, "*.png");

    [Fact]
    public void ButtonsAndBackReachTheScreenTheyNameAndRepointTheBackButtons()
    {
        // With no fields no save file is written, and SaveDir is new for each test, so the Player
        // starts from its defaults.
        Start();
        Run("click btOptions", "click btCredits");
        Assert.Equal(("tgRight", "tgCredits", MenuPositon.Credits), (Trigger("AnimationPanel"), Trigger("Options"), MenuAt));
        // At Credits the shared back button is retargeted, so pressing it undoes Credits instead
        // of leaving Options.
        Assert.Equal(MovementType.ReturnCredits, BackOf("btBackOptions"));
        // The device back command plays the same return as the back button and restores
        // ReturnRight.
        Run("back");
        Assert.Equal(("tgReturnCredits", MenuPositon.Options, MovementType.ReturnRight), (Trigger("Options"), MenuAt, BackOf("btBackOptions")));
        // The shop mirrors Options on the other side: the main panel plays tgLeft instead of
        // tgRight.
        Run("click btBackOptions", "click btShop", "click btShield");
        Assert.Equal(("tgLeft", "tgShield", ShopPositon.Shields), (Trigger("AnimationPanel"), Trigger("Shop"), ShopAt));
        Assert.Equal(MovementType.ReturnShield, BackOf("btBackShop"));
        Run("click btBackShop");
        Assert.Equal(("tgReturnShield", ShopPositon.MainShop, MovementType.ReturnLeft), (Trigger("Shop"), ShopAt, BackOf("btBackShop")));
        // A second back from the main shop leaves it through tgReturnLeft.
        Run("click btBackShop");
        Assert.Equal(("tgReturnLeft", MenuPositon.MainMenu), (Trigger("AnimationPanel"), MenuAt));
    }

    [Fact]
    public void ABoughtModeChosenIsShownSavedAndPlayed()
    {
        // Turning the tutorial off lets Play start a match directly.
        Start("\"tutorialOn\":false,\"turboBought\":true,\"hardcoreBought\":true");
        Run("click btModes");
        // The modes panel stands in for the Play button while it is open.
        Assert.True(Active("pnlModes") && !Active("btPlay"));
        Assert.False(Active("Turbo/imgBlock") || Active("Hardcore/imgBlock"));
        Run("click btHardcore");
        // Choosing a mode sets the label and swaps the btModes sprite for the one named after the
        // chosen button.
        Assert.Equal(("Hardcore", "btHardcore"), (TextOf("txtMode"), On<Image>("btModes").sprite.name));
        Assert.True(Active("btPlay") && !Active("pnlModes"));
        // The choice is saved at once, before any restart.
        Assert.Contains("\"turboActive\":false,\"hardcoreActive\":true", Save);
        // Start without fields leaves save.json alone, so this restart loads the save just
        // written.
        Start();
        Assert.Equal("Hardcore", TextOf("txtMode"));
        Run("click btPlay", "wait 0.5");
        // Only the first life icon is shown in a Hardcore match.
        Assert.True(Active("imgLife0"));
        Assert.False(Active("imgLife1") || Active("imgLife2"));
    }

    [Fact]
    public void BuyingAModePaysShowsAcquiredAndUnlocksItOnlyWithEnoughCoins()
    {
        // Turbo costs 300, so 799 leaves 499, one coin short of Hardcore's 500.
        Start("\"coins\":799");
        Run("click btShop", "click btGameModes", "click btTurboMode", "click pnlTurboMode/btBuy");
        Assert.True(Active("pnlTurboMode/btBuy/txtAcquired"));
        Assert.False(Active("pnlTurboMode/btBuy/txtCost") || Active("pnlTurboMode/btBuy/imgCoin"));
        // The button is disabled once the mode is acquired, so it cannot be bought twice.
        Assert.False(On<Button>("pnlTurboMode/btBuy").interactable);
        Run("click btBackShop", "click btHardMode", "click pnlHardcoreMode/btBuy");
        Assert.True(Active("pnlHardcoreMode/btBuy/txtCost") && !Active("pnlHardcoreMode/btBuy/txtAcquired"));
        // This also fixes the order of these five save fields; a reordered save fails here.
        Assert.Contains("\"coins\":499,\"shields\":0,\"shieldActive\":false,\"turboBought\":true,\"hardcoreBought\":false", Save);
        Run("click btModes");
        Assert.False(Active("Turbo/imgBlock"));
        Assert.True(Active("Hardcore/imgBlock"));
        // A bought mode is selected on click rather than opening its purchase screen.
        Run("click btTurbo");
        Assert.Equal("Turbo", TextOf("txtMode"));
    }

    [Fact]
    public void BoughtShieldsAreCountedAndTheToggleTakesOneForTheMatch()
    {
        // Exactly the 10-pack's price, so buying it leaves 0 coins.
        Start("\"coins\":100,\"tutorialOn\":false");
        Run("click btShields10");
        Assert.Equal(("10", "10"), (TextOf("txtShields"), TextOf("txtShieldsShop")));
        Assert.False(Active("tgShield/Background/imgBlocked"));
        // Turning the toggle on takes a shield from the count at once (10 → 9); turning it off
        // gives it back.
        Run("click tgShield");
        Assert.Equal(("9", "9"), (TextOf("txtShields"), TextOf("txtShieldsShop")));
        Assert.True(Active("imgShieldMenu"));
        Run("click tgShield");
        Assert.Equal(("10", false), (TextOf("txtShields"), Active("imgShieldMenu")));
        Run("click tgShield", "click btPlay", "wait 0.5");
        Assert.True(Active("imgShield"));
        // The count stays 9 after the match starts, since the shield was taken when the toggle
        // went on.
        Assert.Contains("\"coins\":0,\"shields\":9,\"shieldActive\":true", Save);
    }

    [Fact]
    public void CoinPacksAreAskedForUnpaidAndRestoreIsNotOnThisPlatform()
    {
        Start("\"coins\":7");
        // One Run, so the log holds the output of all four clicks together.
        string log = Run("click btPile", "click btBag", "click btChest", "click btRestore");
        foreach (string pack in new[] { "pile", "bag", "chest" })
        {
            // Each pack logs a purchase request and then a failure, so none is paid.
            Assert.Contains("Purchasing product asychronously: '" + pack + "'", log);
            Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + pack + "'", log);
        }
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", log);
        // The trailing comma keeps a value such as 70 from matching.
        Assert.Contains("\"coins\":7,", Save);
    }

    [Fact]
    public void MusicAndSoundTogglesMuteAndAreShownAgainAtTheNextStart()
    {
        Start();
        // Switching both toggles off mutes both audio sources.
        Run("click btOptions", "click tgMusic", "click tgSound");
        AudioManager audio = Singleton<AudioManager>.Instance;
        Assert.True(audio.musicSource.mute && audio.effectsSource.mute);
        Assert.Contains("\"musicOn\":false,\"soundOn\":false", Save);
        Start();
        // After the restart both toggles read on with their off images hidden, while music stays
        // muted; the next click unmutes and only then shows imgOff.
        Assert.True(On<Toggle>("tgMusic").isOn && On<Toggle>("tgSound").isOn);
        Assert.False(On<Image>("tgMusic/imgOff").enabled || On<Image>("tgSound/imgOff").enabled);
        Assert.True(Singleton<AudioManager>.Instance.musicSource.mute);
        Run("click tgMusic");
        Assert.False(Singleton<AudioManager>.Instance.musicSource.mute);
        Assert.True(On<Image>("tgMusic/imgOff").enabled);
        // soundOn stays false because only music was switched.
        Assert.Contains("\"musicOn\":true,\"soundOn\":false", Save);
    }

    [Fact]
    public void RankingAsksPlayGamesForTheLeaderboard()
    {
        Start();
        // Run returns only this click's output, which holds the leaderboard call.
        Assert.Contains("DummyClient.ShowLeaderboardUI", Run("click btRanking"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShareAfterAMatchWritesTheScreenWithTheScoreAndPutsTheScreenBack(bool record)
    {
        StartMatch();
        if (record)
        {
            // One tapped face makes the score positive, which turns the share message into the
            // record one; with no tap the score stays 0.
            TapFace();
        }
        // Long enough for the match to end (a tapless match ends within 15 seconds); Keep Playing
        // then dismisses the ad offer.
        Run("wait 20", "click btKeepPlaying");
        int score = GameManager.Instance.GetScoreActual();
        Assert.Equal(record, score > 0);
        string log = Run("click btShare");
        // The message, prefix included, is matched word for word.
        Assert.Contains(record ? "Mensaje: New record! I scored " + score + "!" : "Mensaje: I scored 0 points.", log);
        // Assert.Single checks that exactly one PNG exists and returns its path.
        byte[] png = File.ReadAllBytes(Assert.Single(Pngs()));
        Assert.Equal((1080, 1920), PngSize(png));
        // After the capture, the items shown only for it are hidden again and the normal screen
        // items are restored.
        Assert.True(Active("btOptions") && Active("panelThick") && On<Image>("btShare").enabled && On<Button>("btShare").interactable);
        Assert.False(Active("panelThin") || Active("txtTittle") || Active("imgTrofeo") || On<Text>("txtNewRecordCenter").enabled);
        // Removed so that the next Single sees only the file btShareImage writes.
        File.Delete(Pngs()[0]);
        Run("click btShareImage", "wait 0.1");
        // The written file must equal the share_cubeat resource byte for byte.
        Assert.Equal(Resources.Load<TextAsset>("share_cubeat").bytes, File.ReadAllBytes(Assert.Single(Pngs())));
    }

    private static (int, int) PngSize(byte[] png)
    {
        // A PNG's 8-byte signature is followed by the IHDR chunk's length and type, so width and
        // height are big-endian 32-bit integers at offsets 16 and 20; bytes 00 00 04 38 read as
        // 1080.
        Func<int, int> at = i => (png[i] << 24) | (png[i + 1] << 16) | (png[i + 2] << 8) | png[i + 3];
        return (at(16), at(20));
    }

    [Fact]
    public void TheAdOfferedAfterAMatchIsWatchedOrDroppedAndTheMenuComesBack()
    {
        Start("\"tutorialOn\":false");
        // The first match ends on the ad offer, which hides the menu.
        Match();
        Assert.True(Active("pnlAds") && !Active("AnimationPanel/Menu"));
        Assert.Contains("Advertisement: showing video", Run("click btWatchAd"));
        Assert.True(Active("AnimationPanel/Menu") && !Active("pnlAds"));
        Match();
        Assert.True(Active("pnlAds"));
        // Declining shows nothing, so no Advertisement line is printed at all.
        Assert.DoesNotContain("Advertisement", Run("click btKeepPlaying"));
        Assert.True(Active("AnimationPanel/Menu") && !Active("pnlAds"));
    }

    [Fact]
    public void InfoWindowWebPageSkinsAndExitDoTheirJobs()
    {
        // spawnInfo makes the info window open at start.
        Start("\"spawnInfo\":true,\"currentSkin\":3");
        Assert.Equal(("New Skin", true), (TextOf("txtInfoTitle"), Active("pnlInfo")));
        Run("click btCloseInfo");
        Assert.False(Active("pnlInfo"));
        // The URL shows up in the log rather than a page being opened.
        Assert.Contains("Application.OpenURL: https://www.example-studio.example", Run("click btWeb"));
        GradientColorChanger gradient = GameManager.Instance.GetComponent<GradientColorChanger>();
        Run("click btShop", "click btSkins");
        // The skins screen narrows the gradient to two colours; leaving it restores five, whose
        // first colour is checked exactly.
        Assert.Equal((MenuPositon.Skins, 2), (MenuAt, gradient.colorsGradientUp.Length));
        Run("back");
        Assert.Equal((MenuPositon.Shop, "tgReturnSkins", 5), (MenuAt, Trigger("Shop"), gradient.colorsGradientUp.Length));
        Assert.Equal((Color)new Color32(6, 67, 67, 255), gradient.colorsGradientUp[0]);
        Run("click btExit");
        // Quit is the runner's flag for the game asking to close.
        Assert.True(Runner.Quit);
    }

    [Fact]
    public void BackOnTheMainScreenShowsTheExitPanelForAWhileAndTwiceQuits()
    {
        Start();
        Run("back");
        Assert.True(Active("pnlExitApplication"));
        // The exit panel closes on its own within two seconds and nothing quits.
        Run("wait 2");
        Assert.False(Active("pnlExitApplication") || Runner.Quit);
        // The first back opens the panel again and the second, while it is open, quits.
        Run("back", "back");
        Assert.True(Runner.Quit);
    }

    // The rules.

    [Theory]
    [InlineData("", FingerLeft, "AnimationPanel", "tgRight", MenuPositon.Options)]
    [InlineData("", FingerRight, "AnimationPanel", "tgLeft", MenuPositon.Shop)]
    [InlineData("click btOptions", FingerLeft, "Options", "tgCredits", MenuPositon.Credits)]
    [InlineData("click btOptions", FingerRight, "AnimationPanel", "tgReturnRight", MenuPositon.MainMenu)]
    [InlineData("click btOptions;click btCredits", FingerRight, "Options", "tgReturnCredits", MenuPositon.Options)]
    [InlineData("click btOptions;click btCredits", FingerLeft, "Options", "tgCredits", MenuPositon.Credits)]
    [InlineData("click btShop", FingerLeft, "AnimationPanel", "tgReturnLeft", MenuPositon.MainMenu)]
    [InlineData("click btShop", FingerRight, "AnimationPanel", "tgLeft", MenuPositon.Shop)]
    public void ASwipeMovesAsMenuControllerSaysForThePosition(string reach, string swipe, string panel, string trigger, MenuPositon at)
    {
        Start();
        // Empty pieces are dropped, so "" runs nothing and starts the swipe from the main menu,
        // while "a;b" runs two clicks.
        Run(reach.Split(';', StringSplitOptions.RemoveEmptyEntries));
        Run(swipe);
        // In the sixth row a left swipe at Credits, with no screen beyond it, fires tgCredits
        // again and stays there.
        Assert.Equal((trigger, at), (Trigger(panel), MenuAt));
    }

    [Fact]
    public void ASwipeAfterACanceledOneStillMoves()
    {
        Start();
        // Began, Moved and Canceled arrive one frame each; the menu still moves, and the next
        // swipe checks that no leftover touch state blocks it.
        CanceledSwipe(700, 900, 300, 900);
        Assert.Equal(MenuPositon.Options, MenuAt);
        Run(FingerRight);
        Assert.Equal(MenuPositon.MainMenu, MenuAt);
    }

    [Theory]
    [InlineData("btGameModes", "tgGameModes", "tgReturnGameModes", ShopPositon.MainShop, MovementType.ReturnLeft)]
    [InlineData("btCoins", "tgCoins", "tgReturnCoins", ShopPositon.MainShop, MovementType.ReturnLeft)]
    [InlineData("btShield", "tgShield", "tgReturnShield", ShopPositon.MainShop, MovementType.ReturnLeft)]
    [InlineData("btSkins", "tgSkins", "tgReturnSkins", ShopPositon.MainShop, MovementType.ReturnLeft)]
    [InlineData("btTurboMode", "tgTurboMode", "tgReturnTurboMode", ShopPositon.MainModes, MovementType.ReturnGameModes)]
    [InlineData("btHardMode", "tgHardMode", "tgReturnHardMode", ShopPositon.MainModes, MovementType.ReturnGameModes)]
    public void BackFromAShopScreenGoesWhereCloseApplicationSays(string button, string trigger, string back, ShopPositon shop, MovementType backType)
    {
        Start();
        Run("click btShop", "click " + button);
        Assert.Equal(trigger, Trigger("Shop"));
        Run("back");
        // Screens opened straight from the shop return to MainShop, while the two mode screens
        // return to MainModes; the menu stays in the shop throughout.
        Assert.Equal((back, shop, backType, MenuPositon.Shop), (Trigger("Shop"), ShopAt, BackOf("btBackShop"), MenuAt));
    }

    [Theory]
    [InlineData("btTurbo", "tgBuyTurbo", ShopPositon.TurboMode, MovementType.ReturnTurboMode)]
    [InlineData("btHardcore", "tgBuyHardcore", ShopPositon.HardcoreMode, MovementType.ReturnHardMode)]
    public void ALockedModeLeadsToItsPurchaseScreen(string mode, string trigger, ShopPositon shop, MovementType backType)
    {
        Start();
        Run("click btModes");
        // Substring(2) strips "bt", so btTurbo gives Turbo/imgBlock; on a fresh save both modes
        // are locked.
        Assert.True(Active(mode.Substring(2) + "/imgBlock"));
        Run("click " + mode);
        Assert.Equal(("tgLeft", trigger, MenuPositon.Shop, shop), (Trigger("AnimationPanel"), Trigger("Shop"), MenuAt, ShopAt));
        Assert.Equal((backType, "Normal", false), (BackOf("btBackShop"), TextOf("txtMode"), Active("pnlModes")));
        // A locked mode is never selected: the label keeps "Normal" and the save keeps both modes
        // inactive.
        Assert.Contains("\"turboActive\":false,\"hardcoreActive\":false", Save);
    }

    [Theory]
    [InlineData(10, 100)]
    [InlineData(25, 250)]
    [InlineData(50, 400)]
    public void AShieldPackCostsItsPriceAndIsRefusedWhenCoinsFallShort(int num, int price)
    {
        // One coin short of two packs: at price 100, 199 coins buys one pack, leaving 99, and the
        // second click is refused.
        Start("\"coins\":" + (2 * price - 1));
        Run("click btShields" + num, "click btShields" + num);
        Assert.Equal(num.ToString(), TextOf("txtShieldsShop"));
        // This also checks that shields directly follows coins in the save.
        Assert.Contains("\"coins\":" + (price - 1) + ",\"shields\":" + num + ",", Save);
    }

    [Theory]
    [InlineData(0, 1, "0", false)]
    [InlineData(1, 1, "0", true)]
    [InlineData(1, 2, "1", true)]
    public void TheShieldToggleLocksAsUpdateShieldsSays(int shields, int clicks, string count, bool interactable)
    {
        Start("\"shields\":" + shields);
        string log = Run(Enumerable.Repeat("click tgShield", clicks).ToArray());
        // The runner logs "not interactable" when a click is refused, so this third value matches
        // the toggle's state.
        Assert.Equal((count, interactable, interactable), (TextOf("txtShields"), On<Toggle>("tgShield").interactable, !log.Contains("not interactable")));
        // The lock image shows whenever the count is 0, including when the last shield was just
        // taken.
        Assert.Equal(count == "0", Active("tgShield/Background/imgBlocked"));
    }

    [Theory]
    [InlineData("btWatchAd", false)]
    [InlineData("btKeepPlaying", true)]
    public void EveryThirdMatchPlaysTheAdAtOnceAndDroppingOneStartsTheCountAgain(string answer, bool thirdOffered)
    {
        Start("\"tutorialOn\":false");
        Match();
        // Watching keeps the count running, so the third match plays the ad at once; declining
        // restarts the count, so the third match only offers it.
        Run("click " + answer);
        Match();
        Run("click btWatchAd");
        string log = Match();
        Assert.Equal(!thirdOffered, log.Contains("Advertisement: showing video"));
        Assert.Equal(thirdOffered, Active("pnlAds"));
        Assert.Equal(!thirdOffered, Active("AnimationPanel/Menu"));
    }
}
