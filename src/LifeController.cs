/*
 * Tracks lives and the optional shield during play, turning a wrong tap into a hit, a shield break
 * or game over. A hit starts a grace period during which LooseLife ignores further hits. Update
 * ends that period after timeGodMode plus timeAfterTap seconds. On the last life it stores the
 * score, marks the game finished and stops the music.
 */
using UnityEngine;

public class LifeController : MonoBehaviour
{
    static readonly int K_trigger_FadeOut = Animator.StringToHash("startFadeOut");

    //Variables
    public CubeController cubeParent;
    public GameObject imgShield;
    public ScoreController scoreController;
    public Animator animImgLoseLife;
    public LifeShieldAnimations scriptAnimate;
    public GameController gameController;
    private int numLifes = 3;
    private bool hasLostLife;
    private float timeAux;
    private Vector3 _posNormalShield;

    private bool shieldActive = false;

    // Use this for initialization
    void Start() {
        if (GameManager.Instance.GetShieldActive() == true)
        {
            ActivateShield();
        }
        timeAux = 0;
        _posNormalShield = imgShield.transform.position;
    }

    // Update is called once per frame
    void Update() {
        if(hasLostLife){
            timeAux += Time.deltaTime;
            // With the defaults that is 1.0 + 0.8 = 1.8 s of scaled time.
            if(timeAux >= cubeParent.timeGodMode + gameController.timeAfterTap) {
                hasLostLife = false;
                timeAux = 0;
            }
        }
    }

    public bool LooseLife(string nameFaceWrong){
        bool isGameOver = false;
        if(!hasLostLife){

            if (shieldActive)
            {
                // The shield absorbs the hit in place of a life and is cleared in GameManager as
                // well, and the grace period still starts.
                StartCoroutine(scriptAnimate.StartAnimationShield());
                shieldActive = false;
                hasLostLife = true;
                GameManager.Instance.SetShieldActive(false);
            }
            else
            {
                hasLostLife = true;
                // The index passed is the life being lost: with 3 lives it is 2, then 1, then 0.
                StartCoroutine(scriptAnimate.StartAnimationLife(numLifes - 1));
                numLifes--;
                animImgLoseLife.SetTrigger(K_trigger_FadeOut);
                cubeParent.ShowErrorFace(nameFaceWrong);
                if (numLifes <= 0)
                {
                    cubeParent.GetComponent<ViewEdges>().DesactivateViewEdges();
                    int score = scoreController.GetScore();
                    GameManager.Instance.SetScoreActual(score);
                    GameManager.Instance.SetPartidaAcabada(true);
                    Singleton<GooglePlayManager>.Instance.CheckScore(score);

                    // Speed goes back to normal for the end of the game, and true is returned only
                    // from this branch.
                    Time.timeScale = 1;
                    isGameOver = true;

                    Singleton<AudioManager>.Instance.StopMusic();
                    Singleton<AudioManager>.Instance.PlaySound(11);
                }
            }
        }
        return isGameOver;
    }
    public void ActivateHardMode(){
        // Hard mode keeps a single life and hides the second and third children.
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        numLifes = 1;
    }
    public void ActivateShield()
    {
        shieldActive = true;
        imgShield.SetActive(true);
        if (GameManager.Instance.GetHardcoreModeActive() == true)
        {
            RectTransform actualRt = imgShield.GetComponent<RectTransform>();
            actualRt.anchoredPosition = new Vector2(66.0f, 0.0f);
        }
    }
}
