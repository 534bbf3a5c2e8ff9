/*
 * Fires a random obstacle on the cube every timeBetweenObstacles seconds of play, pausing while
 * the game is over or while the tutorial sets tutorialTime to 0.
 */
using UnityEngine;

public class SecundaryMechanicsController : MonoBehaviour
{
	public CubeController cubeController;
	public GameController gameController;
	public ViewEdges cubeEdges;
	public float timeBetweenObstacles = 4;
	public float timeElapsed;
	private bool tutorialOn;
	private float tutorialTime;

	private int _previousObstacle = -1;

	// Use this for initialization
	void Start () {
		SetTutorial(TutorialManager.Instance.tutorialOn);
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameController.GetIsGameOver())
		{
			timeElapsed += Time.deltaTime * tutorialTime;

			if (timeElapsed >= timeBetweenObstacles)
			{
				timeElapsed = 0;
				RandomObstacle();
			}
		}
	}

	void RandomObstacle()
	{
		// The upper bound is exclusive, so this picks 0 to 3, and after the edge view (3) only 0
		// to 2, so that obstacle never repeats back to back.
		int rand = Random.Range(0, 4);

		if (_previousObstacle == 3)
		{
			rand = Random.Range(0, 3);
		}

		switch(rand)
		{
			case 0: gameController.NextRandomRotation(); break;
			case 1: gameController.NextFaceTransparent(); break;
			case 2: gameController.NextFaceChanges(); break;
			case 3: cubeEdges.ActivateViewEdges(); break;
			default: break;
		}
		_previousObstacle = rand;
	}

	public void SetTutorial(bool value)
	{
		tutorialOn = value;
		tutorialTime = tutorialOn ? 0 : 1;
	}
}
