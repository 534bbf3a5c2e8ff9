/*
 * Runs a play session by spawning faces on the cube's hidden side after each tap and raising
 * Time.timeScale in two linear phases. The session ends when ScoreController reports the last life
 * lost. Start reads the tutorial, hard and turbo settings, computes the per-step increments and
 * starts IncreaseVelocity. NewFace then drives spawning through SpawnFaceWithDelay, using the
 * one-shot flags set by NextFaceTransparent, NextFaceChanges and NextRandomRotation. Once
 * _isGameOver is set, the next NewFace call plays the death animation and returns to the menu.
 */
using UnityEngine;
using System.Collections;
 
public class GameController : MonoBehaviour
{
    static readonly int K_trigger_Die = Animator.StringToHash("tgDie");
    static readonly int K_trigger_IniCubeat = Animator.StringToHash("InitCubeat");

    //VARIABLES
    public CubeController mainCube;
    public ScoreController scoreController;
    private float _factorScaleTime1;
    private float _factorScaleTime2;
    private int idFaceSpawn;
    public float timeAfterTap = 0.8f;
    public float timeToReachPerfect = 2;
    private bool _nextFaceIsTransparent = false;
    private bool _nextFaceChanges = false;
    private bool _nextRandomRotation = false;
    private bool _spamingFace = false;
    [SerializeField]
    private bool tutorialOn;
    private bool _isHardModeOn;
    private bool _isTurboModeOn;
    private bool _isGameOver;
    private float initialSize = 2;

    //Modifier for the game
    public float timeToReachDifficult1 = 30;
    public float timeToReachDifficult2 = 50;
    public float timeScaleIni = 1;
    public float breakTimeScale = 1.4f;
    public float timeScaleFin = 2f;

    //Turbomode
    public float _factorTurboMode = 1.3f;

    //time
    [SerializeField]
    float timer;
    float initTime;

    //Animator
    private Animator cubeAnimator;


    void Start() {
        timeScaleIni = Time.timeScale = 1;
        tutorialOn = TutorialManager.Instance.tutorialOn;
        _isGameOver = false;
        if (!tutorialOn)
          NewFace();      
        
        _isHardModeOn = GameManager.Instance.GetHardcoreModeActive();
        _isTurboModeOn = GameManager.Instance.GetTurboModeActive();

        // Hard mode takes precedence; turbo applies only when hard mode is off.
        if (_isHardModeOn) {
            scoreController.ActivateHardMode();
        }
        else if (_isTurboModeOn)
        {
            ActivateTurboMode();
            scoreController.ActivateTurboMode();
        }

        // These run after ActivateTurboMode so they use the scaled limits. With the defaults,
        // phase one adds (1.4 - 1) / 30 ≈ 0.0133 per step and phase two (2 - 1.4) / 20 = 0.03.
        // With turbo at 1.3 these become (1.82 - 1.3) / 30 ≈ 0.0173 and (2.6 - 1.82) / 20 = 0.039.
        _factorScaleTime1 = (breakTimeScale - timeScaleIni) / timeToReachDifficult1;
        _factorScaleTime2 = (timeScaleFin - breakTimeScale) / (timeToReachDifficult2 - timeToReachDifficult1);

        StartCoroutine(IncreaseVelocity());

        initTime = Time.unscaledTime;
        Singleton<Preloader>.Instance.LoadSceneMenu();

        cubeAnimator = GetComponent<Animator>();
    }

    void Update() {
        //Time
        timer = Time.unscaledTime - initTime;
    }

    
    /// <summary>
    /// Method that spawns a new face
    /// </summary>
    private void SpawnFace(){
       
        // Only a face on positions 3 to 5 is used, and its facesOrder value serves as the child
        // index.
        idFaceSpawn = mainCube.GetRandomBackFace();
        Transform actualFace = mainCube.transform.GetChild(idFaceSpawn);

        if (actualFace != null)
        {
            PlaneController actualPlane = actualFace.GetComponent<PlaneController>();
            if (actualPlane != null)
            {
                // A change face outranks a transparent one. When both flags are set this call
                // passes both and clears only the change flag, so the transparent one stays
                // pending. The random-rotation flag is applied and cleared only by a plain face.
                if (_nextFaceChanges)
                {
                    actualPlane.CreateFace(timeToReachPerfect, initialSize, _nextFaceIsTransparent, _nextFaceChanges, idFaceSpawn);
                    _nextFaceChanges = false;
                }
                else if (_nextFaceIsTransparent)
                {
                    actualPlane.CreateFace(timeToReachPerfect, initialSize, _nextFaceIsTransparent, _nextFaceChanges);
                    _nextFaceIsTransparent = false;
                }
                else 
                {
                    actualPlane.CreateFace(timeToReachPerfect, initialSize, false, false,-1,_nextRandomRotation);
                    if(_nextRandomRotation)
                        _nextRandomRotation = false;
                }
            }
        }
    }
    public void SpawnManually(SpawnPos spawnPos, FaceType type, bool byTut = true){
       
        // spawnPos is used as a position index into facesOrder, so its values must lie in 0 to 5.
        idFaceSpawn = mainCube.facesOrder[(int)spawnPos];
        Transform actualFace = mainCube.transform.GetChild(idFaceSpawn);
        PlaneController actualPlane = actualFace.GetComponent<PlaneController>();

        switch (type){
            case FaceType.Normal:
                actualPlane.CreateFace(timeToReachPerfect, initialSize, false, false);
                break;
            case FaceType.Change:
                actualPlane.CreateFace(timeToReachPerfect, initialSize, false, true);
                break;
            case FaceType.Transparent:
                actualPlane.CreateFace(timeToReachPerfect, initialSize, true, false,-1,false);
                break;
        }
        if (byTut)
        {
            TutorialManager.Instance.NextTutorial(false);
        }
    }
    public void NewFace(float plusTimeError = 0){
        // _spamingFace drops calls made while a delayed spawn is pending, so at most one spawn
        // waits at a time.
        if(!_spamingFace && !_isGameOver)
            StartCoroutine(SpawnFaceWithDelay(plusTimeError));
        if (_isGameOver)
            StartCoroutine(GoToMenu());
    }
    IEnumerator GoToMenu()
    {
        // Speed is reset so the two-second wait lasts two real seconds, and touch input is turned
        // off so no turns happen during the death animation.
        Time.timeScale = 1;
        TouchScreen.Instance.enabled = false;
        Camera.main.GetComponent<Animator>().SetTrigger(K_trigger_Die);
        yield return new WaitForSeconds(2);
        Singleton<Preloader>.Instance.ActivateMenu();
    }
    public IEnumerator SpawnFaceWithDelay(float plusTimeError = 0){
        _spamingFace = true;
        // The wait is in scaled time, so it shrinks as the game speeds up: 0.8 s at timeScale 2
        // takes 0.4 s of real time.
        yield return new WaitForSeconds(timeAfterTap + plusTimeError);
        SpawnFace();
        _spamingFace = false;
    }
    public IEnumerator IncreaseVelocity()
    {
        bool firstStep = true;
        while(!_isGameOver)
        {
            if (tutorialOn == false)
            {
                if (firstStep)
                {
                    Time.timeScale = Time.timeScale + _factorScaleTime1;
                    timeScaleIni = Time.timeScale;
                }
                else
                {
                    Time.timeScale = Time.timeScale + _factorScaleTime2;
                    timeScaleIni = Time.timeScale;
                }

                // Waiting timeScale scaled seconds takes about one real second, so each step is
                // one second of play. Phase one needs about 30 steps to go from 1 to 1.4, and
                // phase two about 20 more to reach 2.
                yield return new WaitForSeconds(1 * Time.timeScale);

                if (firstStep && timeScaleIni >= breakTimeScale)
                {
                    firstStep = false;
                }
                else if (!firstStep && timeScaleIni >= timeScaleFin)
                {
                    StopCoroutine(IncreaseVelocity());
                    // The break ends the loop once the final scale is reached, and the scale then
                    // stays there.
                    break;
                }
            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
        yield return 0;
    }
    private void ActivateTurboMode()
    {
        // Base, break and final scale are all multiplied, so both phases keep their durations at a
        // higher speed.
        Time.timeScale = timeScaleIni = timeScaleIni * _factorTurboMode;
        breakTimeScale = breakTimeScale * _factorTurboMode;
        timeScaleFin = timeScaleFin * _factorTurboMode;
    }
    /// <summary>
    /// Method that loses life
    /// </summary>
    public void LooseLife(string nameFaceWrong)
    {
        // A true result marks game over, and the elapsed play time is then passed to GameManager.
        bool lifeSpent = scoreController.LooseLife(nameFaceWrong);
        if (lifeSpent)
        {
            _isGameOver = true;
            GameManager.Instance.AddInGameTime(timer);
        }
    }
    /// <summary>
    /// Method to activate the next facethats transparent
    /// </summary>
    public void NextFaceTransparent()
    {
        _nextFaceIsTransparent = true;
    }
    public void NextFaceChanges()
    {
        _nextFaceChanges = true;
    }
    public void NextRandomRotation()
    {
        _nextRandomRotation = true;
    }
    public int GetIdFaceSpawn()
    {
        return idFaceSpawn;
    }
    public bool GetIsGameOver()
    {
        return _isGameOver;
    }
    public void InitBeat()
    {
        cubeAnimator.SetTrigger(K_trigger_IniCubeat);
    }
    public void SetTutorial(bool value){
        tutorialOn = value;
        if(!tutorialOn)
            NewFace();
    }
}
