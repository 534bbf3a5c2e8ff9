using UnityEngine;

public class AnimInfoText : MonoBehaviour
{
    public bool disable = false;
    static readonly int K_trigger_InfoAnim = Animator.StringToHash("initInfoAnim");

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        disable = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (disable)
        {
            disable = false;
        }
    }

    /// <summary>
    /// Fires the initInfoAnim trigger. anim is only set in Start, so a call before Start throws.
    /// </summary>
    public void InitAnim()
    {
        anim.SetTrigger(K_trigger_InfoAnim);
    }
}
