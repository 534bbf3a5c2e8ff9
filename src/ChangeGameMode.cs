/*
 * Drives the game-mode selector, where buttonList[0], [1] and [2] stand for normal, turbo and
 * hardcore, and this object's own Image and first child Text show the chosen mode. Start registers
 * with GameManager, shows the imgBlock lock beside each unbought mode and restores the active
 * mode's look. ToggleOnChange applies a choice or sends the player to buy the mode. ToggleModes
 * swaps the mode panel with the play button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeGameMode : MonoBehaviour {

	public Button[] buttonList;
	public Button buttonPlay;
	public GameObject panelButtons;

	private bool turboBought;
	private bool hardcoreBought;

	private bool showModes;

	void Start () {
		GameManager.Instance.SetChangeGameMode(this);
		turboBought = GameManager.Instance.GetTurboModeBought();
		hardcoreBought = GameManager.Instance.GetHardcoreModeBought();

		if (!turboBought) {
			buttonList[1].transform.parent.FindChild("imgBlock").gameObject.SetActive(true);
		} else {
			if (GameManager.Instance.GetTurboModeActive()) {
				// The panel is switched on only around the lookup because GetComponentInParent
				// skips inactive objects. It is switched off again so the selector starts closed,
				// which matches showModes being false.
				panelButtons.SetActive(true);
				Sprite currentSprite = buttonList[1].GetComponentInParent<Image>().sprite;				
				this.gameObject.GetComponent<Image>().sprite = currentSprite;
				panelButtons.SetActive(false);

				this.gameObject.GetComponentsInChildren<Text>()[0].GetComponent<Text>().text = Singleton<LocalizationManager>.Instance.GetLocalizedValue("turbo");
			}
		}
		if (!hardcoreBought) {
			buttonList[2].transform.parent.FindChild("imgBlock").gameObject.SetActive(true);
		} else {
			// This runs after the turbo block, so if both modes were reported active, the hardcore
			// sprite and label are the ones left showing.
			if (GameManager.Instance.GetHardcoreModeActive()) {
				panelButtons.SetActive(true);
				Sprite currentSprite = buttonList[2].GetComponentInParent<Image>().sprite;
				this.gameObject.GetComponent<Image>().sprite = currentSprite;
				panelButtons.SetActive(false);

				this.gameObject.GetComponentsInChildren<Text>()[0].GetComponent<Text>().text = Singleton<LocalizationManager>.Instance.GetLocalizedValue("hardcore");
			}
		}
	}

	/// <summary>
	/// This only removes locks; it never shows one again.
	/// </summary>
	public void TestBought () {
		turboBought = GameManager.Instance.GetTurboModeBought();
		hardcoreBought = GameManager.Instance.GetHardcoreModeBought();
		
		if (turboBought) {
			buttonList[1].transform.parent.FindChild("imgBlock").gameObject.SetActive(false);
		} 
		if (hardcoreBought) {
			buttonList[2].transform.parent.FindChild("imgBlock").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// active is the button index. Normal needs no purchase check, and GameManager gets both mode
	/// flags set to false.
	/// </summary>
	public void ToggleOnChange (int active) {
		switch (active) {
			case 0:
				this.gameObject.GetComponentsInChildren<Text>()[0].GetComponent<Text>().text = Singleton<LocalizationManager>.Instance.GetLocalizedValue("normal");
				Sprite currentSprite = buttonList[0].GetComponentInParent<Image>().sprite;
				this.gameObject.GetComponent<Image>().sprite = currentSprite;
				ToggleModes();
				GameManager.Instance.SetTuboModeActive(false);
				GameManager.Instance.SetHardcoreModeActive(false);
				break;
			case 1:
				if (turboBought) {
					this.gameObject.GetComponentsInChildren<Text>()[0].GetComponent<Text>().text = Singleton<LocalizationManager>.Instance.GetLocalizedValue("turbo");
					currentSprite = buttonList[1].GetComponentInParent<Image>().sprite;
					this.gameObject.GetComponent<Image>().sprite = currentSprite;
					
					GameManager.Instance.SetTuboModeActive(true);
					GameManager.Instance.SetHardcoreModeActive(false);
				} else {
					// For an unbought mode nothing is marked active: the panel slides left and
					// ShopMoveController opens that mode's purchase, while ToggleModes below still
					// flips the selector.
					PanelMoveController.Instance.MoveLeft();
					ShopMoveController.Instance.BuyTurboMode();
				}
				ToggleModes();
				break;
			case 2:
				if (hardcoreBought) {
					this.gameObject.GetComponentsInChildren<Text>()[0].GetComponent<Text>().text = Singleton<LocalizationManager>.Instance.GetLocalizedValue("hardcore");
					currentSprite = buttonList[2].GetComponentInParent<Image>().sprite;
					this.gameObject.GetComponent<Image>().sprite = currentSprite;
					
					GameManager.Instance.SetTuboModeActive(false);
					GameManager.Instance.SetHardcoreModeActive(true);
				} else {
					PanelMoveController.Instance.MoveLeft();
					ShopMoveController.Instance.BuyHardcoreMode();
				}
				ToggleModes();
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// The panel and the play button are always set opposite each other, and because showModes
	/// starts false, the first call opens the panel.
	/// </summary>
	public void ToggleModes () {
		showModes = !showModes;
		if (showModes) {
			panelButtons.SetActive(true);
			buttonPlay.gameObject.SetActive(false);
		} else {
			panelButtons.SetActive(false);
			buttonPlay.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// This only updates this selector's local flag and lock; GameManager is not told here.
	/// </summary>
	public void BuyTurboMode () {
		turboBought = true;
		buttonList[1].transform.parent.FindChild("imgBlock").gameObject.SetActive(false);
	}

	public void BuyHardcoreMode () {
		hardcoreBought = true;
		buttonList[2].transform.parent.FindChild("imgBlock").gameObject.SetActive(false);
	}
}
