/*
 * Drives the move between the options panel and the credits panel of the menu through animator
 * triggers. It keeps the menu-wide position and the back button in step with that move. The single
 * instance is published in Awake so other scripts reach it through Instance. The animator is
 * fetched in Start, so Credits and ReturnCredits rely on Start having run.
 */
using UnityEngine;

public class CreditsMoveController : MonoBehaviour
{
    public OptionsButton btBack;

    static readonly int K_trigger_Credits = Animator.StringToHash("tgCredits");
    static readonly int K_trigger_ReturnCredits = Animator.StringToHash("tgReturnCredits");

    private Animator animator;
    private static CreditsMoveController instance;
    public static CreditsMoveController Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();

        if (animator == null)
        {
            Debug.LogError("No animator found");
        }
    }

    /// <summary>
    /// Toggle whether the graphical interface is interactable.
    /// </summary>
    public void LockGUI()
    {
        // Each call flips the current state, so two calls restore it; the CanvasGroup must sit on
        // this same object.
        CanvasGroup cg = GetComponent<CanvasGroup>();

        if (cg.interactable == true)
        {
            cg.interactable = false;
        }
        else
        {
            cg.interactable = true;
        }
    }
    /// <summary>
    /// Manage the exit process to Credits.
    /// </summary>
    public void Credits()
    {
        TouchScreenMenu.Instance.menuPosition = MenuPositon.Credits;
        animator.SetTrigger(K_trigger_Credits);
        // The back button is retargeted so its next press returns from credits instead of leaving
        // options, and SetListener rebinds it to that new type.
        btBack.type = MovementType.ReturnCredits;
        btBack.SetListener();
    }
    /// <summary>
    /// Manage the process of return of Credits.
    /// </summary>
    public void ReturnCredits()
    {
        TouchScreenMenu.Instance.menuPosition = MenuPositon.Options;
        animator.SetTrigger(K_trigger_ReturnCredits);
        btBack.type = MovementType.ReturnRight;
        btBack.SetListener();
    }
}
