/*
 * Represents one shrinking face plane of the cube: CreateFace sizes it and derives a shrink rate,
 * Update shrinks it each frame and costs a life if it drops below 0.87 untouched, and CheckScores
 * grades a tap by its current scale. Scoring and life loss go to ScoreController and
 * GameController, visual effects to the parent CubeController. The tutorialTime multiplier, set
 * from TouchScreen, pauses shrinking and fading when 0. Start deactivates the plane, so it only
 * shows after CreateFace.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaneController : MonoBehaviour
{
	public float tiempoFadeOut = 0.3f;
	public float tapRange = .1f;
	[HideInInspector]
	public Vector3 posInitial = Vector3.zero;
	public int faceNumber;

	public const float K_PerfectSize = 1f;
	public const float K_NiceSize = 1.25f;
	public const float K_GoodSize = 2.1f;

	public ScoreController scoreController;
	public GameController gameController;

	private Vector3 decreaseVector;

	private Mesh[] meshes;
	private CubeController cubeParent;
	private float decreaseFactor;
	private float _timeToReachPerfect;
	private bool _changingFace = false;
	private Color _color = Color.white;

	private bool tutorialOn;
	private float tutorialTime = 1;
	private bool scaleTut = false;
	private float scaleObj = 0;
	

	private void Awake()
	{
		// decreaseFactor is still 0 here, so the plane does not shrink until CreateFace or
		// FaceChange sets a rate.
		decreaseVector = new Vector3(decreaseFactor, decreaseFactor, decreaseFactor);
	}

	private void Start()
	{
		meshes = GameManager.Instance.GetMeshes();

		posInitial = transform.localPosition;
		gameObject.SetActive(false);
		tutorialOn = TutorialManager.Instance.tutorialOn;
		tutorialTime = tutorialOn ? 0 : 1;

		cubeParent = transform.parent.GetComponent<CubeController>();
		if (cubeParent == null)
		{
			Debug.LogError("Parent not found");
		}
	}

	void Update()
	{
		transform.localScale -= decreaseVector * Time.deltaTime * tutorialTime;
		
		float f = transform.localScale.x;

		// In a scale tutorial the 0.87 failure check is replaced by a target scale; dropping below
		// it advances the tutorial instead of losing a life.
		if (scaleTut)
		{
			if (f < scaleObj)
			{
				TouchScreen.Instance.DisableScaleTut();
				TutorialManager.Instance.NextTutorial();
			}
		}
		else if (f < 0.87f)
		{
			gameController.LooseLife(gameObject.name);
			cubeParent.ShowErrorFace(gameObject.name);
			gameObject.SetActive(false);

			gameController.NewFace(0);
		}
	}

	public void CreateFace(float timeToReachPerfect, float initialSize, bool fadeToTransparent = false, bool nextFaceChanges = false, int idFaceSpawn = -1, bool nextRandomRotaion = false)
	{
		transform.localScale = new Vector3(initialSize, initialSize, initialSize);
		// Rate chosen so scale reaches 1 exactly after timeToReachPerfect seconds: initialSize 3
		// over 2 s gives 1 unit per second.
		decreaseFactor = (initialSize - 1) / timeToReachPerfect;
		decreaseVector = new Vector3(decreaseFactor, decreaseFactor, decreaseFactor);
		gameObject.SetActive(true);

		_timeToReachPerfect = timeToReachPerfect;

		GetComponent<MeshFilter>().mesh = meshes[0];

		if (fadeToTransparent)
		{
			StartCoroutine(FadeOut());
		}
		else if (nextFaceChanges)
		{
			StartCoroutine("ChangeFaceToOposite");
			// Mesh index 1 replaces the default mesh set above only for faces that move across.
			GetComponent<MeshFilter>().mesh = meshes[1];
		}
		else if(nextRandomRotaion)
		{
			cubeParent.RandomRotation(_timeToReachPerfect);
		}

		transform.GetComponent<Renderer>().material.color = Color.white;
	}

	public bool CheckScores()
	{
		bool perfect = false;

		bool changeFace = false;

		if (gameObject.activeInHierarchy && !_changingFace && !gameController.GetIsGameOver())
		{
			float f = transform.localScale.x;

			// Grading windows with tapRange 0.1: scale between 0.87 and 1.2 is Perfect, up to 1.35
			// Excellent, up to 2.2 Great; anything larger is a too-early tap and costs a life
			// outside the tutorial.
			if (f > 0.87f && f < 1.2)
			{
				scoreController.AddScore(Puntuaciones.Perfect, cubeParent.GetIntTypeByFace(faceNumber));
				gameController.InitBeat();
				int idFaceSpawn = gameController.GetIdFaceSpawn();
				int cont = scoreController.GetNumCombo();
				cubeParent.PerfectVisualEfect(idFaceSpawn, cont);

				Singleton<AudioManager>.Instance.PlayTap(2);

				perfect = true;
			}
			else if(f-tapRange <= K_NiceSize)
			{
				scoreController.AddScore(Puntuaciones.Excellent, cubeParent.GetIntTypeByFace(faceNumber));
				gameController.InitBeat();
				Singleton<AudioManager>.Instance.PlayTap(1);
			}
			else if (f-tapRange <= K_GoodSize)
			{
				scoreController.AddScore(Puntuaciones.Great, cubeParent.GetIntTypeByFace(faceNumber));
				gameController.InitBeat();
				Singleton<AudioManager>.Instance.PlayTap(1);
			}
			else if(!tutorialOn)
			{
				gameController.LooseLife(gameObject.name);
			}
			gameObject.SetActive(false);
		}
		else
		{
			// Tapping an inactive, moving or post-game-over face counts as a miss: a life is lost,
			// the currently spawned plane is reset, and NewFace later receives
			// cubeParent.timeGodMode instead of 0.
			changeFace = true;

			gameController.LooseLife(gameObject.name);

			int idFaceSpawn = gameController.GetIdFaceSpawn();
			Transform child = gameObject.transform.parent.FindChild("MovingPlane" + idFaceSpawn);
			if (child)
			{
				PlaneController pc = child.GetComponent<PlaneController>();
				pc.Reset();
			}
		}

		// Outside the tutorial every tap handled here requests the next face.
		if (!tutorialOn)
		{
			if (changeFace)
			{
				gameController.NewFace(cubeParent.timeGodMode);
			}
			else
			{
				gameController.NewFace(0);
			}
		}

		return perfect;
	}

	/// <summary>
	/// Clears the moving flag, snaps back to the position recorded in Start and hides the plane.
	/// </summary>
	public void Reset()
	{
		if (_changingFace)
		{
			StopCoroutine(ChangeFaceToOposite());
			_changingFace = false;
		}

		transform.localPosition = posInitial;
		gameObject.SetActive(false);
	}

	IEnumerator FadeOut()
	{
		_color = Color.white;
		// Alpha drops from 1 to 0 over tiempoFadeOut seconds, about 3.33 per second at 0.3; with
		// tutorialTime 0 neither alpha nor t changes, so the fade waits.
		float alphaFactor = _color.a / tiempoFadeOut;

		transform.GetComponent<Renderer>().material.color = Color.white;

		float t = tiempoFadeOut;

		while (t > 0)
		{
			if (_color.a > 0)
			{
				_color.a -= alphaFactor * Time.deltaTime * tutorialTime;
				transform.GetComponent<Renderer>().material.color = _color;
			}
			yield return null;
			t -= tutorialTime == 0 ? 0: Time.deltaTime;
		}
	}

	IEnumerator ChangeFaceToOposite()
	{
		_changingFace = true;

		// The face crosses during the first half of its approach: timeToReachPerfect 2 gives 1 s
		// at 3.06 units per second along its right axis, after its position is mirrored through
		// the origin.
		float timeMoving = _timeToReachPerfect / 2;
		float speed = 1.02f / timeMoving;

		transform.position = -1f * transform.position;

		float t = timeMoving;

		while (t > 0)
		{
			if (t > Time.deltaTime)
			{
				transform.position += transform.right * Time.deltaTime * speed * 3;
			}
			yield return null;
			t -= Time.deltaTime;
		}

		transform.localPosition = posInitial;
		_changingFace = false;
	}

	public void FaceChange(float decreaseFactor, float initialSize, Color color)
	{
		transform.localScale = new Vector3(initialSize, initialSize, initialSize);
		transform.GetComponent<Renderer>().material.color = color;


		decreaseVector = new Vector3(decreaseFactor, decreaseFactor, decreaseFactor);
	}

	public void SetTutorial(bool value)
	{
		tutorialOn = value;
		tutorialTime = tutorialOn ? 0 : 1;
	}

	public void SetTutorialTime(float value)
	{
		tutorialTime = value;
	}

	public void SetScaleTutorial(float value)
	{
		if (value != 0)
		{
			scaleTut = true;
			scaleObj = value+0.2f;
		}
		else
		{
			scaleTut = false;
			scaleObj = 0;
		}
	}
}
