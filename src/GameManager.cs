/*
 * Keeps the player's progress in one SaveData object, which is loaded from save.json under
 * persistentDataPath on Awake and written back whole as JSON. The same JSON can also be pushed to
 * Play Games cloud save. Purchases, mode switches, shield buys and a finished score save at once,
 * while shield toggling, skin unlocks, in-game time and won coins wait for the next save. Match
 * results live only in fields, and references handed in through the Set methods let purchases, won
 * coins and the info window reach the menu, mode changer and coin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cube skin: faceMeshes[0] is the normal face, [1] the face that changes side.
/// </summary>
[Serializable]
public class Skin
{
    public string name;
    public Mesh[] faceMeshes;
}

/// <summary>
/// The player's saved state, written as JSON. The initial values are a fresh save.
/// </summary>
[Serializable]
public class SaveData
{
    public int coins = 0;
    public int shields = 0;
    public bool shieldActive = false;
    public bool turboBought = false;
    public bool hardcoreBought = false;
    public bool turboActive = false;
    public bool hardcoreActive = false;
    public bool tutorialOn = true;
    public bool spawnInfo = false;
    public bool musicOn = true;
    public bool soundOn = true;
    /// <summary>
    /// A fresh save starts with skin 0 unlocked and selected.
    /// </summary>
    public List<int> unlockedSkins = new List<int> { 0 };
    public int currentSkin = 0;
    public int bestScore = 0;
    /// <summary>
    /// AddInGameTime adds to this without saving. The value reaches disk with the next SaveLocal.
    /// </summary>
    public float inGameTime = 0;
}

/// <summary>
/// Holds and saves the player's state across scenes; the menu and game objects register here.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    private const string K_SaveFile = "save.json";

    public Skin[] skins;
    public AdManager adManager;

    /// <summary>
    /// A fresh SaveData until LoadLocal finds a file and replaces the whole object.
    /// </summary>
    private SaveData data = new SaveData();

    // Match-only state, not saved.
    private int scoreActual;
    private bool newRecord;
    private bool partidaAcabada;

    private MenuController menuController;
    private ChangeGameMode changeGameMode;
    private StoreController storeController;
    private WinCoin winCoin;

    private GameObject particleBackGround;
    private GameObject particleStart;
    private GameObject[] backGrounds;

    /// <summary>
    /// These pass straight through to data and never save. Callers such as AudioManager call
    /// SaveLocal themselves.
    /// </summary>
    public bool tutorialOn { get { return data.tutorialOn; } set { data.tutorialOn = value; } }
    public bool spawnInfo { get { return data.spawnInfo; } set { data.spawnInfo = value; } }
    public bool musicOn { get { return data.musicOn; } set { data.musicOn = value; } }
    public bool soundOn { get { return data.soundOn; } set { data.soundOn = value; } }
    /// <summary>
    /// Read-only here. The count changes only through BuyShields and ToggleShieldActive.
    /// </summary>
    public int shields { get { return data.shields; } }

    public override void Awake()
    {
        base.Awake();
        // A duplicate from a reloaded menu destroys itself above and loads nothing.
        if (Instance == this)
        {
            LoadLocal();
        }
    }

    private string SavePath()
    {
        return Path.Combine(Application.persistentDataPath, K_SaveFile);
    }

    private void LoadLocal()
    {
        // With no file the fresh SaveData is kept.
        if (File.Exists(SavePath()))
        {
            data = JsonUtility.FromJson<SaveData>(File.ReadAllText(SavePath()));
        }
    }

    public void SaveLocal()
    {
        // Overwrites the whole file each time.
        File.WriteAllText(SavePath(), JsonUtility.ToJson(data));
    }

    public void SaveCloud()
    {
        byte[] bytes = Encoding.UTF8.GetBytes(JsonUtility.ToJson(data));
        // The cloud save holds the same JSON as UTF-8 bytes. Success or failure is only logged.
        PlayGamesPlatform.Instance.SaveGame(K_SaveFile, bytes, (success) =>
        {
            Debug.Log(success ? "Saved to the cloud" : "Could not save to the cloud");
        });
    }

    //############### MODES #####################################################
    public bool GetTurboModeActive()
    {
        return data.turboActive;
    }

    public bool GetHardcoreModeActive()
    {
        return data.hardcoreActive;
    }

    public void SetTuboModeActive(bool value)
    {
        data.turboActive = value;
        SaveLocal();
    }

    public void SetHardcoreModeActive(bool value)
    {
        data.hardcoreActive = value;
        SaveLocal();
    }

    public bool GetTurboModeBought()
    {
        return data.turboBought;
    }

    public bool GetHardcoreModeBought()
    {
        return data.hardcoreBought;
    }

    public bool BuyTurboMode(int cost)
    {
        // If coins fall short the method returns false before anything changes. Otherwise it sets
        // the flag, tells the registered ChangeGameMode and saves.
        if (!Pay(cost))
        {
            return false;
        }
        data.turboBought = true;
        changeGameMode.BuyTurboMode();
        SaveLocal();
        return true;
    }

    public bool BuyHardcoreMode(int cost)
    {
        if (!Pay(cost))
        {
            return false;
        }
        data.hardcoreBought = true;
        changeGameMode.BuyHardcoreMode();
        SaveLocal();
        return true;
    }

    /// <summary>
    /// Takes the cost from the coins when they suffice; otherwise nothing changes.
    /// </summary>
    private bool Pay(int cost)
    {
        // A cost equal to the coins is enough: 300 coins and a cost of 300 leave 0. With 250 coins
        // it returns false and the coins stay at 250.
        if (data.coins < cost)
        {
            return false;
        }
        data.coins -= cost;
        return true;
    }

    //############### COINS AND SHIELDS #########################################
    public int GetCurrency()
    {
        return data.coins;
    }

    /// <summary>
    /// A purchase (save true) is saved at once; a coin won in a match shows the in-game coin.
    /// </summary>
    public void AddCurrency(int amount, bool save)
    {
        data.coins += amount;
        if (save)
        {
            SaveLocal();
        }
        else
        {
            // A won coin is not saved here. It relies on a WinCoin having been registered through
            // SetWinCoin.
            winCoin.ActivateCoin();
        }
    }

    public void BuyShields(int num, int cost)
    {
        if (Pay(cost))
        {
            // The registered MenuController refreshes its counter before the save.
            data.shields += num;
            menuController.UpdateShields();
            SaveLocal();
        }
    }

    public bool GetShieldActive()
    {
        return data.shieldActive;
    }

    public void SetShieldActive(bool value)
    {
        // Unlike ToggleShieldActive, this leaves the shield count untouched.
        data.shieldActive = value;
    }

    /// <summary>
    /// Turning the shield on takes one from the count; turning it off gives it back.
    /// </summary>
    public void ToggleShieldActive()
    {
        // With 2 shields and none active, a toggle activates one and leaves 1; a second toggle
        // turns it off and restores 2. With 0 shields and none active nothing changes. Nothing is
        // saved here.
        if (data.shieldActive)
        {
            data.shieldActive = false;
            data.shields++;
        }
        else if (data.shields > 0)
        {
            data.shieldActive = true;
            data.shields--;
        }
    }

    //############### MATCH #####################################################
    public void SetScoreActual(int score)
    {
        scoreActual = score;
        // Only a strictly higher score is a record, so matching the best score does not count. The
        // save happens either way.
        newRecord = score > data.bestScore;
        if (newRecord)
        {
            data.bestScore = score;
        }
        SaveLocal();
    }

    public int GetScoreActual()
    {
        return scoreActual;
    }

    public bool GetNewRecord()
    {
        return newRecord;
    }

    public void SetPartidaAcabada(bool value)
    {
        partidaAcabada = value;
    }

    public bool GetPartidaAcabada()
    {
        return partidaAcabada;
    }

    public void AddInGameTime(float time)
    {
        data.inGameTime += time;
    }

    //############### SKINS #####################################################
    public void UnlockSkin(int index)
    {
        // Unlocking a skin twice adds it only once.
        if (!data.unlockedSkins.Contains(index))
        {
            data.unlockedSkins.Add(index);
        }
    }

    public void SelecCurrentSkin()
    {
        GradientColorChanger gradient = GetComponent<GradientColorChanger>();
        // Looks the gradient up by the current skin's name, then resets the skin colours.
        gradient.setGradientColorOnSkins(skins[data.currentSkin].name);
        gradient.ResetColorsSkins();
    }

    public Mesh[] GetMeshes()
    {
        // Returns the current skin's own array. Index 0 is the normal face and index 1 is the
        // changing face.
        return skins[data.currentSkin].faceMeshes;
    }

    //############### MENU ######################################################
    /// <summary>
    /// Shows the menu's info window (pnlInfo under the registered MenuController) with these texts.
    /// </summary>
    public void SpawnInfoWindow(string title, string text)
    {
        // Transform.Find looks for a direct child named pnlInfo, then its direct children, which
        // matches the layout built under MenuController.
        Transform pnlInfo = menuController.transform.Find("pnlInfo");
        pnlInfo.Find("txtInfoTitle").GetComponent<Text>().text = title;
        pnlInfo.Find("txtInfoText").GetComponent<Text>().text = text;
        pnlInfo.gameObject.SetActive(true);
    }

    public void SetMenuController(MenuController menu)
    {
        menuController = menu;
    }

    public void SetChangeGameMode(ChangeGameMode changeMode)
    {
        changeGameMode = changeMode;
    }

    public void SetStoreController(StoreController store)
    {
        storeController = store;
    }

    public void SetWinCoin(WinCoin coin)
    {
        winCoin = coin;
    }

    public void SetParticlesAndBackGround(GameObject particleBack, GameObject particleIni, GameObject[] backs)
    {
        particleBackGround = particleBack;
        particleStart = particleIni;
        backGrounds = backs;
    }
}
