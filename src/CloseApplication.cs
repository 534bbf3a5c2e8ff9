/*
 * Handles Escape for the menus. In a sub-menu it calls the matching controller's return method,
 * and on the main menu it needs a double press to quit. The first press shows pnlExitApplication
 * and opens a 1.5 second window; a second press inside it quits, otherwise the panel hides and the
 * count resets.
 */
using UnityEngine;

public class CloseApplication : MonoBehaviour {

	private const float K_TimeForClosing = 1.5f;
	public GameObject pnlExitApplication;
	private int _contBackButton = 0;		
	private float _timeForClosing = K_TimeForClosing;

	void Start () {

	}

	void Update () {
		// On the main screen Escape counts toward quitting; elsewhere it navigates back from sub-menus.
		if (TouchScreenMenu.Instance.menuPosition != MenuPositon.Normal) { //checkPause
			if (Input.GetKeyUp(KeyCode.Escape)) { //checkReturn
	            switch (TouchScreenMenu.Instance.menuPosition)
	            {
	                case MenuPositon.MainMenu:
	                    // Each press adds one, and the timer block at the end of this same Update
	                    // reads the count.
	                    _contBackButton++;
	                    pnlExitApplication.SetActive(true);
	                    break;
	                case MenuPositon.Credits:
	                    CreditsMoveController.Instance.ReturnCredits();
	                    break;
	                case MenuPositon.Options:
	                    PanelMoveController.Instance.ReturnRight();
	                    break;
	                case MenuPositon.Skins:
	                    ShopMoveController.Instance.ReturnSkins();
	                    break;
	                case MenuPositon.Shop:
	                    // The shop has its own sub-positions. MainShop leaves the shop through
	                    // PanelMoveController, and any position not listed does nothing.
	                    switch (ShopMoveController.Instance.shopPosition)
	                    {
	                        case ShopPositon.MainShop:
	                            PanelMoveController.Instance.ReturnLeft();
	                            break;
	                        case ShopPositon.MainModes:
	                            ShopMoveController.Instance.ReturnGameModes();
	                            break;
	                        case ShopPositon.TurboMode:
	                            ShopMoveController.Instance.ReturnTurboMode();
	                            break;
	                        case ShopPositon.HardcoreMode:
	                            ShopMoveController.Instance.ReturnHardMode();
	                            break;
	                        case ShopPositon.Shields:
	                            ShopMoveController.Instance.ReturnShield();
	                            break;
	                        case ShopPositon.Coins:
	                            ShopMoveController.Instance.ReturnCoins();
	                            break;
	                    }
	                    break;
	            }
	        }
		}
		// Example: presses at 0 s and 1.0 s reach 2 and quit, but a second press at 1.6 s comes
		// after the reset at 1.5 s and counts as a new first press.
		if (_contBackButton > 0) {
			_timeForClosing -= Time.deltaTime;
			if (_timeForClosing <= 0) {
				_contBackButton = 0;
				_timeForClosing = K_TimeForClosing;
				pnlExitApplication.SetActive(false);
			}
			// This check comes after the timeout, so a second press in the very frame the window
			// runs out finds the count already reset to 0 and does not quit.
			if (_contBackButton >= 2) {
				Application.Quit();
			}
		}
	}
}
