/*
 * Keeps the score and combo state for a run: AddScore turns a grade into points through
 * CheckCombos and the mode multipliers, and Update counts the displayed number up toward the real
 * total. Combo multipliers double after runs of perfects, any other grade or a lost life resets
 * them, and at the top multiplier perfects also earn coins.
 */
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine;

public class ScoreController : MonoBehaviour
{
	private const int K_PerfectsToComboX2 = 4;
	private const int K_PerfectsToComboX4 = 5;
	private const int K_PerfectsToComboX8 = 6;
	private const float K_ExperienceTurbo = 1.5f;
	private const float K_ExperienceHard = 1.5f;

	private static readonly int
	K_trigger_InfoAnim				= Animator.StringToHash("initInfoAnim"),
	K_trigger_Cubeat				= Animator.StringToHash("InitCubeat");

	public Text txtScore;
	public Text txtInfoBottom;
	public Text txtCombo;
	public Text txtCoins;
	public LifeController lifeController;
	public ComboParticles comboParticles;
	public FaceAnimatorScore faceAnimator;

	public bool test;
	private int contPerfects;
	private int _contForCoin;
	private float score;
	private float initScore;
	private float currentScore;

	private int contCombo = 1;
	private float _hardModeEXP = 1;
	private float _turboModeEXP = 1;

	int perfectsToCombo = K_PerfectsToComboX2;
	float scoreSpeed = 1.5f;

	// Use this for initialization
	void Start()
	{
		txtCoins.text = "" + GameManager.Instance.GetCurrency();
	}

	// Update is called once per frame
	void Update()
	{

		if (currentScore != score)
		{
			// Steps by a fraction of the last gain, so each gain fills in within about 1 /
			// scoreSpeed, roughly 0.67 s; the clamp stops overshoot.
			currentScore += scoreSpeed * Time.deltaTime * (score - initScore);
			if (currentScore > score)
			{
				currentScore = score;
			}
			UpdateScore();
		}
	}


	public void AddScore(Puntuaciones value, int animType)
	{
		// Multipliers stack and then truncate: a grade worth 10 at combo x2 with both hard and
		// turbo mode on gives 10*2*1.5*1.5 = 45.
		float points = CheckCombos(value) * _hardModeEXP * _turboModeEXP;
		int intScores = (int)points;

		initScore = score;

		score += intScores;

		txtInfoBottom.GetComponent<Animator>().SetTrigger(K_trigger_InfoAnim);
		// The grade's enum name, lowercased, is the localization key.
		txtInfoBottom.text = Singleton<LocalizationManager>.Instance.GetLocalizedValue(value.ToString().ToLower());

		faceAnimator.ActivateTrigger("" + intScores, animType);
	}

	public void UpdateScore()
	{
		txtScore.text = "" + (int)currentScore;

	}

	private int CheckCombos(Puntuaciones value)
	{
		int score = (int)value;

		if(value == Puntuaciones.Perfect)
		{
			if(contCombo == (int)Combo.x8)
			{
				_contForCoin++;
				// At the top multiplier every fifth perfect grants one coin.
				if(_contForCoin >= 5)
				{
					_contForCoin = 0;
					GameManager.Instance.AddCurrency(1, false);
					Singleton<AudioManager>.Instance.PlaySound(6);
				}
			}

			// The multiplier applies before it can rise, so the perfect that completes a run still
			// scores at the old multiplier.
			score *= contCombo;
			contPerfects++;
			// Thresholds grow with the multiplier: 4 perfects to leave x1, 5 after x2, 6 after x4;
			// doubling stops at Combo.x8.
			if (contPerfects >= perfectsToCombo && contCombo < (int)Combo.x8)
			{
				contPerfects = 0;
				contCombo *= 2;
				txtCombo.text = "COMBO x" + contCombo;

				Singleton<AudioManager>.Instance.PlaySound(0);

				switch (contCombo)
				{
					case (int)Combo.x2: perfectsToCombo = K_PerfectsToComboX4; break;
					case (int)Combo.x4: perfectsToCombo = K_PerfectsToComboX8; break;
				}

				comboParticles.UpCombo(contCombo);
				txtCombo.GetComponent<Animator>().SetTrigger(K_trigger_Cubeat);
			}
			else if (contCombo > 1)
			{
				comboParticles.GotPerfect();
			}
		}
		else
		{
			ResetCombo();
		}

		return score;
	}

	public void ResetCombo()
	{
		// Combos survive mistakes during the tutorial.
		if (TutorialManager.Instance.tutorialOn)
		{
			return;
		}

		contCombo = 1;
		contPerfects = 0;
		_contForCoin = 0;
		txtCombo.text = "";
		txtInfoBottom.text = "";
		perfectsToCombo = K_PerfectsToComboX2;

		comboParticles.StopAllParticles();
	}

	public bool LooseLife(string nameFaceWrong)
	{
		ResetCombo();


		return lifeController.LooseLife(nameFaceWrong);
	}

	public void ActivateHardMode()
	{
		_hardModeEXP = K_ExperienceHard;

		lifeController.ActivateHardMode();
	}

	public void ActivateTurboMode()
	{
		_turboModeEXP = K_ExperienceTurbo;
	}

	public int GetScore()
	{
		return (int)score;
	}

	public int GetNumCombo()
	{
		return contCombo;
	}
}
