/*
 * Turns the first touch into gameplay input each frame: a drag past the thresholds becomes one
 * swipe direction per touch, and a short release becomes a tap raycast onto the cube whose face
 * index selects the PlaneController to grade. direction is cleared every frame, so IsSwiping only
 * sees a swipe in the frame it was detected. It also relays tutorial state to every plane and
 * gates which swipes and taps count during a tutorial step.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour {

	private static TouchScreen instance;

	public PlaneController[] planeControllers;

	public CubeController cubeController;

	public SwipeDirection direction;

	private Vector3 touchPosition;
	public Material mat;

	private Vector3 currentPos;

	private bool tutorialOn;
	private float tutorialTime;
	public float tutorialTimeLeft;

	private bool swipeDone;

	/// <summary>
	/// Swipe thresholds are 5% of width and 2.5% of height, read in Awake.
	/// </summary>
	private float swipeResistanceX;
	private float swipeResistanceY;

	private SwipeDirection tutorialDirection = SwipeDirection.All;

	public static TouchScreen Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		swipeResistanceX = Screen.width * .05f;
		swipeResistanceY = Screen.height * .025f;
	}

	void Start()
	{
		tutorialOn = TutorialManager.Instance.tutorialOn;
		if (tutorialOn)
		{
			TutorialManager.Instance.NextTutorial();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		direction = SwipeDirection.None;

		// A timed tutorial step lets planes run until the time is up, then freezes them and
		// advances the tutorial.
		if (tutorialTimeLeft > 0)
		{
			tutorialTimeLeft -= Time.deltaTime;
			if (tutorialTimeLeft <= 0)
			{
				tutorialTimeLeft = 0;
				tutorialTime = 0;
				for (int i = 0; i < planeControllers.Length; i++)
				{
					planeControllers[i].SetTutorialTime(tutorialTime);
				}
				TutorialManager.Instance.NextTutorial();
			}
		}

		if (Input.touchCount > 0)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				touchPosition = Input.touches[0].position;
			}

			if (Input.touches[0].phase == TouchPhase.Moved)
			{
				currentPos = Input.touches[0].position;

				// Start minus current: negative y means the finger moved up, since screen y grows
				// upward.
				Vector2 dif = touchPosition - currentPos;

				if (Mathf.Abs(dif.x) < Mathf.Abs(dif.y))
				{
					if (Mathf.Abs(dif.y) > swipeResistanceY && !swipeDone)
					{
						// Vertical swipes are labeled by screen half: a left-half start going up
						// is UpLeft and going down takes its side from the finger's current half;
						// a right-half start going up is UpRight and going down is DownLeft or
						// DownRight by the current half.
						if (touchPosition.x <= Screen.width / 2)
						{
							if (dif.y < 0)
							{
								direction = SwipeDirection.UpLeft;
							}
							else
							{
								direction |= (currentPos.x <= Screen.width / 2 ? SwipeDirection.DownLeft : SwipeDirection.DownRight);
							}
						}
						else if (currentPos.x <= Screen.width / 2)
						{
							direction |= (dif.y < 0 ? SwipeDirection.UpRight : SwipeDirection.DownLeft);
						}
						else
						{
							direction |= (dif.y < 0 ? SwipeDirection.UpRight : SwipeDirection.DownRight);
						}

						// One swipe per touch; reset when the touch ends or is canceled.
						swipeDone = true;
					}
				}
				else if (Mathf.Abs(dif.x) > swipeResistanceX && Mathf.Abs(dif.x) > Mathf.Abs(dif.y) && !swipeDone)
				{
					// Negative dif.x, a move toward larger x, reports Left.
					direction |= (dif.x < 0 ? SwipeDirection.Left : SwipeDirection.Right);
					swipeDone = true;
				}
			}

			if (Input.touches[0].phase == TouchPhase.Ended)
			{
				currentPos = Input.touches[0].position;

				// A release within Screen.height / 20 pixels (96 on a 1920-pixel-high screen) with
				// no swipe counts as a tap.
				if ((touchPosition - currentPos).magnitude < Screen.height / 20 && !swipeDone)
				{
					RaycastHit hit;
					Ray screenPointToRay = Camera.main.ScreenPointToRay(Input.touches[0].position);
					if (Physics.Raycast(screenPointToRay, out hit))
					{
						// Each face is a quad of two triangles, so triangle 6 or 7 maps to face 3.
						int indexTapped = hit.triangleIndex / 2;

						if (tutorialOn)
						{
							int posTutorial = (int)TutorialManager.Instance.activeTutorial.tapPos;
							// In the tutorial only the face the active step points at counts, and
							// only if that step grades taps.
							if (cubeController.facesOrder[posTutorial] == indexTapped &&
								TutorialManager.Instance.activeTutorial.checkScore)
							{
								bool perfect = planeControllers[indexTapped].CheckScores();
								tutorialDirection = SwipeDirection.None;
								TutorialManager.Instance.NextTutorial(!perfect);
							}
						}
						else
						{
							planeControllers[indexTapped].CheckScores();
						}
					}
				}

				swipeDone = false;
			}

			if (Input.touches[0].phase == TouchPhase.Canceled)
			{
				swipeDone = false;
			}

			currentPos = Input.touches[0].position;
		}
	}

	public bool IsSwiping(SwipeDirection dir)
	{
		// tutorialDirection masks which swipes count: All outside the tutorial, the step's
		// direction for swipe steps, None otherwise; a match under a narrower mask advances the
		// tutorial.
		bool swiping = (dir & direction & tutorialDirection) != 0;
		if (swiping && tutorialDirection != SwipeDirection.All)
		{
			TutorialManager.Instance.NextTutorial();
		}
		return swiping;
	}

	public void SetTutorial(bool value)
	{
		tutorialOn = value;
		tutorialTime = tutorialOn ? 0 : 1;

		for (int i = 0; i < planeControllers.Length; i++)
		{
			planeControllers[i].SetTutorial(value);
		}

		if (tutorialOn)
		{
			if (TutorialManager.Instance.activeTutorial.action == 0)
			{
				tutorialDirection = TutorialManager.Instance.activeTutorial.direction;
			}
			else
			{
				tutorialDirection = SwipeDirection.None;
			}
		}
		else
		{
			tutorialDirection = SwipeDirection.All;
		}
	}

	public void TimeTutorial(float time)
	{
		tutorialTimeLeft = time;
		tutorialTime = 1;

		// Planes only start moving when the step also grades taps.
		if (TutorialManager.Instance.activeTutorial.checkScore)
		{
			for (int i = 0; i < planeControllers.Length; i++)
			{
				planeControllers[i].SetTutorialTime(tutorialTime);
			}
		}
	}

	public void ScaleTutorial(float scale)
	{
		for (int i = 0; i < planeControllers.Length; i++)
		{
			planeControllers[i].SetScaleTutorial(scale);
			planeControllers[i].SetTutorialTime(1);
		}
	}

	public void DisableScaleTut()
	{
		for (int i = 0; i < planeControllers.Length; i++)
		{
			planeControllers[i].SetScaleTutorial(0);
			planeControllers[i].SetTutorialTime(0);
		}
	}
}
