/*
 * Plays a one-shot coin or shield pickup animation, or, when coinGame is set, registers itself
 * with GameManager as a reusable coin that stays hidden until ActivateCoin shows it and replays
 * the coin trigger.
 */
using UnityEngine;

public class WinCoin : MonoBehaviour
{
    static readonly int K_trigger_StartCoin = Animator.StringToHash("startCoin");
    static readonly int K_trigger_StartShield = Animator.StringToHash("startShield");

    public bool coinGame = false;
    public bool isCoin = true;
    private Animator animator;
    private void Start()
    {
        animator = transform.GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogError("Animator not founded");
        }
        // A non-coinGame object animates at once: the coin trigger if isCoin is set, otherwise the
        // shield trigger.
        if (!coinGame)
        {
            if (isCoin)
            {
                animator.SetTrigger(K_trigger_StartCoin);
            }
            else
            {
                animator.SetTrigger(K_trigger_StartShield);
            }
        }
        else
        {
            // Registration and hiding only happen if a GameManager instance exists; otherwise the
            // coin stays visible.
            if (GameManager.Instance != null)
            {
                GameManager.Instance.SetWinCoin(this);
                gameObject.SetActive(false);
            }
        }
    }

    public void DestroyCoin()
    {
        // Reusable coins are only deactivated so ActivateCoin can show them again; one-shot ones
        // are destroyed.
        if (!coinGame)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void ActivateCoin()
    {
        gameObject.SetActive(true);
        animator.SetTrigger(K_trigger_StartCoin);
    }

}
