/*
 * Turns the player's cube in 90° steps, either from swipes or on request, and keeps facesOrder in
 * step with each turn so other code can ask which face is where. Update reads one swipe per frame
 * while no turn is running. Each Rotate method first permutes facesOrder and then starts RotateMe,
 * which animates the transform and clears _isRotating when done. AutomaticRotation picks one of
 * the same six turns after a warning. The feedback methods spawn tap effects on a face or fire an
 * error animation.
 */
using UnityEngine;
using System.Collections;

public class CubeController : MonoBehaviour {

    //VARIABLES
    public Animator animator;
    private const float K_grades = 90;
    private bool _isRotating;
    public float timeRotation = 0.3f;
    public float timeGodMode = 1.0f;
    public GameObject tapVisual;
    /// <summary>
    /// 0:Frontside  1:Upside  2:Downside  3:Leftside  4:Rightside  5:Backside
    /// </summary>
    public int [] facesOrder = {4,0,1,3,5,2}; 
    public GameObject _facesError;
    public Vector3[] positions;
    public Vector3[] rotations;
    private TouchScreen touchScreen;
    private int numFace;
    private int auxiliarFaces;
    private bool spawn;
    private float timeBetweenVisualEfectsPerfect = 0.2f;
    static readonly int K_trigger_ActivateWarning = Animator.StringToHash("ActivateWarning");

    void Start(){
        touchScreen = TouchScreen.Instance;
        GameManager.Instance.SelecCurrentSkin();
    }

    void Update() {
        // Swipes are ignored while a turn runs, and the else-if chain lets only the first matching
        // direction in this order act in a frame.
        if(!_isRotating)
        {
            //Comprobar si el toque en pantalla indica alguna rotacion
            if(touchScreen.IsSwiping(SwipeDirection.Left))
            {
                RotateLeft();
            }
            else if (touchScreen.IsSwiping(SwipeDirection.Right))
            {
                RotateRigth();
            }
            else if (touchScreen.IsSwiping(SwipeDirection.UpRight))
            {
                RotateUpRight();
            }
            else if (touchScreen.IsSwiping(SwipeDirection.DownRight))
            {
                RotateDownRight();
            }
            else if (touchScreen.IsSwiping(SwipeDirection.UpLeft))
            {
                RotateUpLeft();
            }
            else if (touchScreen.IsSwiping(SwipeDirection.DownLeft))
            {
                RotateDownLeft();
            }
        }
    }
    //############# ROTATIONS ###################################################
    /// <summary>
    /// Rotate the cube 90º on the Y axis to the left
    /// </summary>
    private void RotateLeft()
    {
        _isRotating = true;
        // New position 3 takes old 0, 0 takes old 2, 2 takes old 4 and 4 takes old 3; the default
        // {4,0,1,3,5,2} becomes {1,0,5,4,3,2}, with positions 1 and 5 unchanged.
        int aux = facesOrder[3];
        facesOrder[3] = facesOrder[0];
        facesOrder[0] = facesOrder[2];
        facesOrder[2] = facesOrder[4];
        facesOrder[4] = aux;

        StartCoroutine(RotateMe(Vector3.up * K_grades, timeRotation));
    }
    /// <summary>
    /// Rotate the cube 90º on the Y axis to the rigth
    /// </summary>
    private void RotateRigth()
    {
        _isRotating = true;
        int aux = facesOrder[2];
        facesOrder[2] = facesOrder[0];
        facesOrder[0] = facesOrder[3];
        facesOrder[3] = facesOrder[4];
        facesOrder[4] = aux;

        StartCoroutine(RotateMe(Vector3.down * K_grades, timeRotation));
    }
    private void RotateUpRight()
    {
        _isRotating = true;
        int aux = facesOrder[1];
        facesOrder[1] = facesOrder[2];
        facesOrder[2] = facesOrder[5];
        facesOrder[5] = facesOrder[3];
        facesOrder[3] = aux;

        StartCoroutine(RotateMe(Vector3.right * K_grades, timeRotation)); 
    }
    private void RotateDownRight()
    {
        _isRotating = true;
        int aux = facesOrder[5];
        facesOrder[5] = facesOrder[2];
        facesOrder[2] = facesOrder[1];
        facesOrder[1] = facesOrder[3];
        facesOrder[3] = aux;

        StartCoroutine(RotateMe(Vector3.left * K_grades,timeRotation));
    }
    private void RotateUpLeft()
    {
        _isRotating = true;
        int aux = facesOrder[1];
        facesOrder[1] = facesOrder[0];
        facesOrder[0] = facesOrder[5];
        facesOrder[5] = facesOrder[4];
        facesOrder[4] = aux;
        
        StartCoroutine(RotateMe(Vector3.back * K_grades, timeRotation));    
    }
    private void RotateDownLeft()
    {
        _isRotating = true;
        int aux = facesOrder[5];
        facesOrder[5] = facesOrder[0];
        facesOrder[0] = facesOrder[1];
        facesOrder[1] = facesOrder[4];
        facesOrder[4] = aux;
        
        StartCoroutine(RotateMe(Vector3.forward * K_grades, timeRotation));
    }
    IEnumerator RotateMe(Vector3 byAngles, float inTime)
    {
        // The full turn is applied and undone at once only to record the exact end rotation, so
        // rounding in the per-frame steps cannot leave the cube off by a fraction of a degree.
        transform.Rotate(byAngles, Space.World);
        Quaternion finalRotation = transform.rotation;
        transform.Rotate(-byAngles, Space.World);

        float t = inTime;
        while (t > 0)
        {
            // Each frame turns by the share of the angle that deltaTime is of inTime, which is
            // 4.8° per frame at 0.3 s and 0.016 s frames; once less than one frame remains it
            // snaps to the recorded rotation and ends.
            if (t > Time.deltaTime)
            {
                transform.Rotate((byAngles * (Time.deltaTime / inTime)), Space.World);
            }
            else
            {
                transform.rotation = finalRotation;
                t = 0;
            }
            yield return null;
            t -= Time.deltaTime;
        }
        transform.rotation = finalRotation;
        // Clearing the flag only here lets Update accept swipes again once the turn has finished.
        _isRotating = false;
    }
    /// <summary>
    /// Method that makes a random rotation
    /// </summary>
    public void RandomRotation(float timeToReachPerfect, int rot = -1)
    {
        // The warning leads the turn by a quarter of the time a face takes to reach perfect, so 2
        // s gives 0.5 s.
        StartCoroutine(AutomaticRotation(timeToReachPerfect / 4, rot));
    }
    IEnumerator AutomaticRotation(float time, int rot = -1)
    {
        bool tut = false;
        animator.SetTrigger(K_trigger_ActivateWarning);

        yield return new WaitForSeconds(time);
        // While a swipe rotation is running, it waits one more full rotation time so the two turns do
        // not start together.
        while(_isRotating)
            yield return new WaitForSeconds(timeRotation);

        int rand;
        // A given rot forces that turn and marks the call as tutorial-driven, which advances the
        // tutorial after turning; -1 picks one of the six at random, since Random.Range with int
        // bounds never returns 6.
        if (rot != -1)
        {
            rand = rot;
            tut = true;
        }
        else
        {
            rand = Random.Range(0, 6);
        }

        // A rot outside 0 to 5 matches no case, so no turn happens and _isRotating stays as it
        // was.
        switch (rand)
        {
            case 0:
                RotateLeft();
                break;
            case 1:
                RotateRigth();
                break;
            case 2:
                RotateDownLeft();
                break;
            case 3:
                RotateDownRight();
                break;
            case 4:
                RotateUpLeft();
                break;
            case 5:
                RotateUpRight();
                break;
        }

        if (tut)
        {
            TutorialManager.Instance.NextTutorial(false);
        }
    }
    //############## USEFUL METHODS #############################################
    /// <summary>
    /// Returns the face has behind
    /// </summary>
    /// <returns>returns a random face behind</returns>
    public int GetRandomBackFace()
    {
        int rand = Random.Range(3, 6); //we hold random between 3 and 5 because they are the faces behind
        return facesOrder[rand]; //we return the order at that position
    }
    /// <summary>
    /// METHOD TO GET OPOSITE FACE
    /// </summary>
    /// <param name="idFace">face to get opposite</param>
    public int GetOpositeFace(int idFace)
    {
        // Faces pair as 0-2, 1-3 and 4-5; any id outside 0 to 5 returns -1.
        int face = -1;
        switch(idFace)
        {
            case 0:
                face = 2;
                break;
            case 1:
                face = 3;
                break;
            case 2:
                face = 0;
                break;
            case 3: 
                face = 1;
                break;
            case 4: 
                face = 5;
                break;
            case 5: 
                face = 4;
                break;
        }
        return face;
    }
    //############### FEEDBACK ##################################################
    //############ PERFECT ######################################################
    /// <summary>
    /// Method that throws the visual effect [method to be called from the plane]
    /// </summary>
    public void PerfectVisualEfect(int numFace, int numCombo)
    {
        // One effect by default, two on an x4 combo and three on an x8 combo.
        int auxiliarFaces = 1;
        switch (numCombo)
        {
            case (int)Combo.x4:
                auxiliarFaces = 2;
                break;
            case (int)Combo.x8:
                auxiliarFaces = 3;
                break;
            default:
                break;
        }
        Spawn(numFace, auxiliarFaces);
    }
    void Spawn(int numFace, int auxiliarFaces)
    {
        // The face and count reach the coroutine through fields, so they hold the values of the
        // latest call.
        spawn = true;
        this.numFace = numFace;
        this.auxiliarFaces = auxiliarFaces;

        StartCoroutine(SpawnVisualEffect());
    }
    IEnumerator SpawnVisualEffect()
    {
        if (spawn == true)
        {
            spawn = false;
            GameObject visualEfect;
            Transform transIni = transform.FindChild("MovingPlane" + this.numFace);

            int i = 0;
            // Effects are created one by one, timeBetweenVisualEfectsPerfect of scaled time apart,
            // each as a child of the cube at the plane's position and rotation.
            while (i < auxiliarFaces)
            {
                visualEfect = Instantiate(tapVisual);
                visualEfect.transform.parent = transform;
                visualEfect.transform.position = transIni.position;
                visualEfect.transform.rotation = transIni.rotation;
                visualEfect.transform.localScale = new Vector3(1, 1, 1);
                yield return new WaitForSeconds(timeBetweenVisualEfectsPerfect);
                i++;
            }
        }
        yield return null;
    }

    //########################### ERROR #####################################

    public AnimationTypes GetTypeByFace(int face)
    {
        // Only the three visible positions are checked, so a face behind the cube gives None.
        if (facesOrder[0] == face)
            return AnimationTypes.FaceLeft;
        else if (facesOrder[1] == face)
            return AnimationTypes.FaceUp;
        else if (facesOrder[2] == face)
            return AnimationTypes.FaceRight;
        else
            return AnimationTypes.None;
    }
    public int GetIntTypeByFace(int face)
    {
        // Same lookup as GetTypeByFace, returned as 0, 1, 2 or -1.
        if (facesOrder[0] == face)
            return 0;
        else if (facesOrder[1] == face)
            return 1;
        else if (facesOrder[2] == face)
            return 2;
        else
            return -1;
    }
    public void ShowErrorFace(string nameIncorrectFace)
    {
        Animator animatorLocal = _facesError.GetComponent<Animator>();
 
        if (animatorLocal)
        {
            // The trigger name is built from the face name, so the error animator needs one
            // trigger per face name; without an animator nothing happens.
            animatorLocal.SetTrigger("error" + nameIncorrectFace);
        }
    }
}
