/*
 * Shows a score text in one of three slots (left, up, right) and plays the matching Animator
 * trigger; score totals go to the ScoreController on the parent object.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaceAnimatorScore : MonoBehaviour
{
    ///Triggers en el FaceAnimator_Score
    static readonly int K_trigger_FaceLeft = Animator.StringToHash("startFaceLeft");
    static readonly int K_trigger_FaceUp = Animator.StringToHash("startFaceUp");
    static readonly int K_trigger_FaceRight = Animator.StringToHash("startFaceRight");

    private Animator animator;
    private ScoreController scoreController;
    public Text[] texts;
    string textScore;

    void Start()
    {
        animator = GetComponent<Animator>();

        // The controller must sit on the direct parent; if it is missing, only an error is logged.
        scoreController = transform.parent.GetComponent<ScoreController>();
        if (scoreController == null)
        {
            Debug.LogError("No score controller found");
        }

        texts[0].color = Color.white;
        texts[1].color = Color.white;
        texts[2].color = Color.white;

        // These overwrite the white assignments above, so all three texts start fully transparent
        // (Color.clear).
        texts[0].color = Color.clear;
        texts[1].color = Color.clear;
        texts[2].color = Color.clear;
    }

    public void AddingUpScore()
    {
        scoreController.UpdateScore();
    }
    /// <summary>
    /// value picks both the slot and the trigger: 0 is left, 1 is up, and any other value is right.
    /// texts[value] is read first, so a value outside 0..2 throws before any trigger is set.
    /// </summary>
    public void ActivateTrigger(string txtValue,int value)
    {
        texts[value].text = txtValue;
        if (value == 0)
            animator.SetTrigger(K_trigger_FaceLeft);
        else if (value == 1)
            animator.SetTrigger(K_trigger_FaceUp);
        else
            animator.SetTrigger(K_trigger_FaceRight);

    }

    public void UpdateTextLeft()
    {
        texts[0].text = textScore;
    }
    public void UpdateTextUp()
    {
        texts[1].text = textScore;
    }
    public void UpdateTextRight()
    {
        texts[2].text = textScore;
    }

}
