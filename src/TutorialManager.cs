/*
 * Runs the scripted in-game tutorial as a fixed list of Tutorial steps. Each step shows a
 * localized text and a hint animation, then spawns a face, starts a timer or waits for player
 * input. Awake builds the list and hides objects tagged HideOnTutorial. NextTutorial advances one
 * step and hands timing to TouchScreen or spawning to GameController. When the list runs out,
 * FinishTutorial clears the tutorial flag everywhere, grants the reward and reveals the hidden
 * objects. Tutorial holds one step's data and drives the text panel and hint image, both found by
 * tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake without any duplicate check; Tutorial.PlayAnim reaches the sprites through it.
    /// </summary>
    private static TutorialManager instance;
    static readonly int K_trigger_Return = Animator.StringToHash("tgReturn");

    private List<Tutorial> tutoriales;
    public Tutorial activeTutorial;
    public GameController gameController;
    public SecundaryMechanicsController secMenchanics;
    public GameObject panelTutorial;
    /// <summary>
    /// Filled once in Awake; tag lookup only finds active objects, so these are exactly the ones
    /// hidden there and shown again when the tutorial ends.
    /// </summary>
    private GameObject[] hideOnTutorial;

    private Sprite[] tutImg;

    public static TutorialManager Instance { get { return instance; } }

    public bool tutorialOn = true;
    /// <summary>
    /// -1 means no step has been shown yet; the first NextTutorial call moves to step 0.
    /// </summary>
    private int tutorialIndex = -1;

    void Awake()
    {
        instance = this;
        tutoriales = new List<Tutorial>();
        tutImg = Resources.LoadAll<Sprite>("TutImg");
        hideOnTutorial= GameObject.FindGameObjectsWithTag("HideOnTutorial");
        foreach (GameObject hide in hideOnTutorial)
        {
            // Hidden even when the tutorial is off; Start shows them again in that case.
            hide.SetActive(false);
        }

        // The persisted flag decides whether any steps are built; when it is false the list stays
        // empty.
        tutorialOn = GameManager.Instance.tutorialOn;


        if (tutorialOn)
        {
            // Seventeen steps in order, several sharing a text so the message stays on screen
            // while the action changes. For example, step 2 is a 0.5 Wait, step 3 a right-side Tap
            // with checkScore set, and step 6 a 1.5 Wait with checkScore, which goes to
            // TouchScreen.ScaleTutorial.
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_1"), TutorialAction.Spawn, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.Right));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_1"), TutorialAction.Swipe, SwipeDirection.Left));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_2"), TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 0.5f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_2"), TutorialAction.Tap, SwipeDirection.None, TapPos.Right, true));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_3"), TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 0.5f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_3"), TutorialAction.Spawn, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.Down));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_3"), TutorialAction.Wait, SwipeDirection.None, TapPos.Left, true, FaceType.Normal, SpawnPos.None, 1.5f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_3"), TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 2.5f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_4"), TutorialAction.Swipe, SwipeDirection.UpLeft));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_4"), TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 0.5f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_5"), TutorialAction.Wait, SwipeDirection.None, TapPos.Left, true, FaceType.Normal, SpawnPos.None, 1f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_5"), TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 4.5f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_6"), TutorialAction.Tap, SwipeDirection.None, TapPos.Left, true));


            // Countdown: the localized text plus 3, 2 and 1 at 1 each, then GO! at 0.3; the
            // NextTutorial call after it finishes the tutorial.
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_7") + "3", TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 1f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_7") + "2", TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 1f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_7") + "1", TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 1f));
            tutoriales.Add(new Tutorial(Singleton<LocalizationManager>.Instance.GetLocalizedValue("tutorial_7") + "GO!", TutorialAction.Wait, SwipeDirection.None, TapPos.None, false, FaceType.Normal, SpawnPos.None, 0.3f));

        }
    }
    void Start()
    {
        // This only applies if NextTutorial has already run past the last step before Start;
        // otherwise tutorialOn from Awake decides.
        if(tutorialIndex >= tutoriales.Count)
        {
            tutorialOn = false;
        }
        if (!tutorialOn)
        {
            // With the tutorial off, this undoes what Awake hid and informs the secondary
            // mechanics.
            panelTutorial.SetActive(false);
            foreach (GameObject hide in hideOnTutorial)
            {
                hide.SetActive(true);
            }
            secMenchanics.SetTutorial(tutorialOn);
        }

    }

    /// <summary>
    /// Each call advances exactly one step, and this is the only place tutorialIndex changes.
    /// </summary>
    public void NextTutorial(bool skipOneStep = false)
    {
        tutorialIndex++;
        if (tutorialIndex < tutoriales.Count)
        {
            // Sends tgReturn to the hint image's Animator before the new step sets its own trigger
            // in InitTut.
            GameObject.FindGameObjectWithTag("TutorialImg").GetComponent<Animator>().SetTrigger(K_trigger_Return);
            activeTutorial = tutoriales[tutorialIndex];
            activeTutorial.InitTut();
            // TouchScreen is put in tutorial mode on every step.
            TouchScreen.Instance.SetTutorial(true);

            switch (activeTutorial.action)
            {
                case TutorialAction.Spawn:
                    gameController.SpawnManually(activeTutorial.spawnPos, activeTutorial.faceType, true);
                    break;
                // checkScore chooses how the wait goes to TouchScreen: true calls ScaleTutorial
                // and false calls TimeTutorial, both with the step's time; for example, the 4.5
                // step becomes TimeTutorial(4.5).
                case TutorialAction.Wait:
                    if (activeTutorial.checkScore)
                        TouchScreen.Instance.ScaleTutorial(activeTutorial.time);
                    else
                    {
                        Debug.Log("Tutorial time: " + activeTutorial.time + "texto: "+ activeTutorial.text);
                         TouchScreen.Instance.TimeTutorial(activeTutorial.time);
                    }

                    break;
                // Swipe and Tap do nothing here beyond the hint animation already started in
                // InitTut.
                case TutorialAction.Swipe:
                    break;
                case TutorialAction.Tap:

                    break;
                default:
                    break;
            }
        }
        else
        {
            FinishTutorial();
        }
    }

    /// <summary>
    /// Turns tutorial mode off in every collaborator, sets spawnInfo, unlocks skins with numSkins
    /// 2, then saves; SaveLocal comes after the GameManager changes, so any of them it stores are
    /// already set.
    /// </summary>
    public void FinishTutorial()
    {
        panelTutorial.SetActive(false);
        tutorialOn = false;
        GameManager.Instance.tutorialOn = false;
        gameController.SetTutorial(false);
        secMenchanics.SetTutorial(false);
        TouchScreen.Instance.SetTutorial(false);
        GameManager.Instance.spawnInfo = true;
        int numSkins = 2;
        GameManager.Instance.UnlockSkin(numSkins);
        GameManager.Instance.SaveLocal();
        foreach (GameObject hide in hideOnTutorial)
        {
            hide.SetActive(true);
        }
    }

    /// <summary>
    /// No bounds check: value must be below the number of sprites loaded from Resources/TutImg;
    /// PlayAnim uses indexes 1 to 4.
    /// </summary>
    public Sprite GetTutImg(int value)
    {
        return tutImg[value];
    }

}

/// <summary>
/// Serializable so the public activeTutorial step shows its fields in the Inspector.
/// </summary>
[Serializable]
public class Tutorial
{
    public string text;
    public TutorialAction action;
    public SwipeDirection direction;
    public TapPos tapPos;
    public bool checkScore;
    public FaceType faceType;
    public SpawnPos spawnPos;
    public float time;

    /// <summary>
    /// Only text and action are required; the rest default to no direction or tap, no check, a
    /// normal face, no spawn and zero time, which is all the short Swipe steps need.
    /// </summary>
    public Tutorial(string text, TutorialAction action, SwipeDirection direction = SwipeDirection.None, TapPos tapPos = TapPos.None, bool checkScore = false, FaceType faceType = FaceType.Normal, SpawnPos spawnPos = SpawnPos.None, float time = 0f)
    {
        this.text = text;
        this.action = action;
        this.direction = direction;
        this.tapPos = tapPos;
        this.checkScore = checkScore;
        this.faceType = faceType;
        this.spawnPos = spawnPos;
        this.time = time;
    }
    public void InitTut()
    {

        // The text object is found by tag on every call, and its parent carries the background
        // Image.
        GameObject panelTut = GameObject.FindGameObjectWithTag("TutorialTxt");
        // An empty text clears the label and disables the parent's Image, hiding the panel.
        if(text != string.Empty)
        {
            panelTut.transform.parent.GetComponent<Image>().enabled = true;
            panelTut.GetComponent<Text>().text = text;
        }
        else
        {
            panelTut.GetComponent<Text>().text = string.Empty;
            panelTut.transform.parent.GetComponent<Image>().enabled = false;
        }
        PlayAnim();
    }

    public void PlayAnim()
    {
        GameObject imgAnim = GameObject.FindGameObjectWithTag("TutorialImg");
        // Only Swipe and Tap steps drive the hint image; Spawn and Wait leave it as the tgReturn
        // trigger in NextTutorial left it.
        switch (action)
        {
            case TutorialAction.Spawn:
                break;
            case TutorialAction.Wait:
                
                break;
            case TutorialAction.Swipe:
                // Swipes set both a direction trigger and a sprite: Left uses 1, Right 2, both
                // downward diagonals 3, and both upward diagonals 4.
                switch (direction)
                {
                    case SwipeDirection.Right:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgRight");
                        imgAnim.GetComponent<Image>().sprite = TutorialManager.Instance.GetTutImg(2);
                        break;
                    case SwipeDirection.Left:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgLeft");
                        imgAnim.GetComponent<Image>().sprite = TutorialManager.Instance.GetTutImg(1);
                        break;
                    case SwipeDirection.UpLeft:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgUpLeft");
                        imgAnim.GetComponent<Image>().sprite = TutorialManager.Instance.GetTutImg(4);
                        break;
                    case SwipeDirection.DownLeft:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgDownLeft");
                        imgAnim.GetComponent<Image>().sprite = TutorialManager.Instance.GetTutImg(3);
                        break;
                    case SwipeDirection.UpRight:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgUpRight");
                        imgAnim.GetComponent<Image>().sprite = TutorialManager.Instance.GetTutImg(4);
                        break;
                    case SwipeDirection.DownRight:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgDownRight");
                        imgAnim.GetComponent<Image>().sprite = TutorialManager.Instance.GetTutImg(3);
                        break;
                    default:
                        break;
                }
                break;
            case TutorialAction.Tap:
                // Taps only set a trigger and keep whatever sprite the last swipe step set.
                switch (tapPos)
                {
                    case TapPos.Left:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgTapLeft");
                        break;
                    case TapPos.Up:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgTapUp");
                        break;
                    case TapPos.Right:
                        imgAnim.GetComponent<Animator>().SetTrigger("tgTapRight");
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }
}
