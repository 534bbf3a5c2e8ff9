/*
 * Runs the main menu scene: it registers itself with GameManager and AdManager and routes
 * horizontal swipes to the panel controllers by the current menu position. It also handles the
 * play, shield, ad and exit buttons. After a finished game, Start saves to the cloud and may show
 * the ad panel, and it always preloads the game scene. UpdateShields refreshes the shield toggle
 * and the counters tagged ShieldText from GameManager's shield count.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{

    public GameObject containerAds;
    public GameObject containerMenu;
    public GameObject topShieldMenu;
    public GameObject topShieldEndGame;

    private int numShields;
    private int _numPreviousShields;
    private GameObject toggleShield;

    // Use this for initialization
    void Start()
    {
        GameManager.Instance.SetMenuController(this);
        Singleton<AdManager>.Instance.SetMenuController(this);

        if (GameManager.Instance.spawnInfo == true)
        {
            GameManager.Instance.SpawnInfoWindow("New Skin","You have a new free skin on the store, try it!");
            GameManager.Instance.spawnInfo = false;
        }

        // The toggle is found by a fixed path of child names, so renaming any object on it makes
        // this lookup fail.
        toggleShield = transform.Find("AnimationPanel").transform.Find("Menu").transform.Find("pnlMiddle").transform.Find("pnlMiddleHide").transform.Find("tgShield").gameObject;
        // Seeding the previous count with the current one means the first UpdateShields sees no
        // drop.
        _numPreviousShields = GameManager.Instance.shields;
        UpdateShields();

        if (GameManager.Instance.GetPartidaAcabada())
        {
            GameManager.Instance.SaveCloud();
            SpawnAds();
        }
        Singleton<Preloader>.Instance.LoadSceneGame();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the listed positions react: a right swipe moves on from main menu, options or shop,
        // and a left swipe from credits, options or main menu. Any other position ignores the
        // swipe.
        if (TouchScreenMenu.Instance.IsSwiping(SwipeDirection.Right)){
            switch (TouchScreenMenu.Instance.menuPosition){
                case MenuPositon.MainMenu:
                    PanelMoveController.Instance.MoveRight();
                    break;
                case MenuPositon.Options:
                    CreditsMoveController.Instance.Credits();
                    break;
                case MenuPositon.Shop:
                    PanelMoveController.Instance.ReturnLeft();
                    break;
            }
        }
        else if (TouchScreenMenu.Instance.IsSwiping(SwipeDirection.Left)){
            switch (TouchScreenMenu.Instance.menuPosition){
                case MenuPositon.Credits:
                    CreditsMoveController.Instance.ReturnCredits();
                    break;
                case MenuPositon.Options:
                    PanelMoveController.Instance.ReturnRight();
                    break;
                case MenuPositon.MainMenu:
                    PanelMoveController.Instance.MoveLeft();
                    break;
            }
        }
    }

    public void PlayPressed()
    {
        // At most one of the two shield overlays is hidden, the menu one being checked first.
        if (topShieldMenu.activeInHierarchy)
        {
          topShieldMenu.SetActive(false);
        }
        else if (topShieldEndGame.activeInHierarchy)
        {
            topShieldEndGame.SetActive(false);
        }
        Singleton<AudioManager>.Instance.PlayRandomSong();
        GameManager.Instance.SaveLocal();
        Singleton<Preloader>.Instance.ActivateGame();
    }
    public void ExitPressed()
    {
        Application.Quit();
    }
    public void UpdateShields()
    {
        numShields = GameManager.Instance.shields;
        var finderShieldText = GameObject.FindGameObjectsWithTag("ShieldText");
        for (int i = 0; i < finderShieldText.Length; i++)
        {
            finderShieldText[i].GetComponent<Text>().text = numShields.ToString();
        }

        // With shields left, the toggle is usable. At zero it shows as blocked but stays usable
        // for the call in which the count has just dropped: going from 1 to 0 keeps it
        // interactable, and a later call still at 0 disables it.
        if (numShields > 0)
        {
            toggleShield.transform.Find("Background").transform.Find("imgBlocked").gameObject.SetActive(false);
            toggleShield.GetComponent<Toggle>().interactable = true;
        }
        else
        {
            toggleShield.transform.Find("Background").transform.Find("imgBlocked").gameObject.SetActive(true);
            if (_numPreviousShields > 0)
            {
                toggleShield.GetComponent<Toggle>().interactable = true;
            }
            else
            {
                toggleShield.GetComponent<Toggle>().interactable = false;
            }
        }
        _numPreviousShields = numShields;
    }
    public void ShieldPressed()
    {
        // The overlay is flipped before GameManager toggles the shield, and then the counters and
        // toggle are refreshed from the new state.
        ChangeShieldImage();
        GameManager.Instance.ToggleShieldActive();
        UpdateShields();
    }
    public void KeepPlayingPressed()
    {
        GameManager.Instance.adManager.DiscardAd();
        ResetMenuAfterAdds();
    }
    public void WatchAddPressed()
    {
        GameManager.Instance.adManager.ShowAd();
        // Only the ad panel is hidden here; ResetMenuAfterAdds is what shows the menu again.
        containerAds.SetActive(false);
    }
    private void SpawnAds()
    {
        int respuesta = GameManager.Instance.adManager.CheckShowAd();

        // An answer of 1 shows the ad choice in place of the menu, and 2 does the same and starts
        // the ad at once; any other answer leaves the menu as it is.
        switch (respuesta)
        {
            case 1:
                containerAds.SetActive(true);
                containerMenu.SetActive(false);
                break;
            case 2:
                containerAds.SetActive(true);
                containerMenu.SetActive(false);
                WatchAddPressed();
                break;
            default:
                break;
        }
    }
    public void ResetMenuAfterAdds(bool internetConectionNotFounded=false){
        containerAds.SetActive(false);
        containerMenu.SetActive(true);
    }
    public void OpenWebPage(){
        Application.OpenURL("https://www.example-studio.example");
    }
    public void ChangeShieldImage()
    {
        // GameObject.Find only sees active objects. Without an active MenuRecord the menu overlay
        // is flipped; otherwise the end-game overlay is flipped and placed according to whether
        // txtNewRecord is active.
        if (GameObject.Find("MenuRecord") == null)
        {
            if (!topShieldMenu.activeInHierarchy)
            {
                topShieldMenu.SetActive(true);
            }
            else
            {
                topShieldMenu.SetActive(false);
            }
        }
        else 
        {
            if (GameObject.Find("txtNewRecord") != null)
            {
                if (!topShieldEndGame.activeInHierarchy)
                {
                    topShieldEndGame.SetActive(true);
                    topShieldEndGame.GetComponent<RectTransform>().anchoredPosition = new Vector3(92.1f, -132f, 0f); 
                }
                else
                {
                    topShieldEndGame.SetActive(false);
                }
            }
            else
            {
                if (!topShieldEndGame.activeInHierarchy)
                {
                    topShieldEndGame.SetActive(true);
                    topShieldEndGame.GetComponent<RectTransform>().anchoredPosition = new Vector3(90.0f, -57.0f, 0f);
                }
                else
                {
                    topShieldEndGame.SetActive(false);
                }

            }
        }
    }
}
