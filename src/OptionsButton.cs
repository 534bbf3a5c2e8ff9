/*
 * Turns a Button into a menu navigation control, with the inspector-set MovementType picking the
 * single controller method the click runs. Up, Down, Right, Left and their Return variants go to
 * PanelMoveController. The game modes, coins, shield, skins, turbo and hard mode cases with their
 * returns go to ShopMoveController, and Credits and ReturnCredits go to CreditsMoveController.
 * Start wires the listener once, and SetListener can be called again after changing type.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsButton : MonoBehaviour {

	public MovementType type;

	void Start () {
        SetListener();
	}
	
	/// <summary>
	/// RemoveAllListeners runs first so repeated calls replace the handler instead of stacking
	/// another one. It clears only listeners added from script, not ones assigned in the inspector.
	/// </summary>
	public void SetListener () {
        GetComponent<Button>().onClick.RemoveAllListeners();
        // A type with no case here leaves the Button with no script listener. Each delegate looks
        // up the controller's Instance when clicked, not when registered, so whichever singleton
        // exists at click time is used.
        switch (type)
        {
            case MovementType.Up:
                // Every case needs a Button component on this same GameObject.
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.MoveUp();
                });
                break;
            case MovementType.Down:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.MoveDown();
                });
                break;
            case MovementType.Right:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.MoveRight();
                });
                break;
            case MovementType.Left:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.MoveLeft();
                });
                break;
            case MovementType.ReturnUp:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.ReturnUp();
                });
                break;
            case MovementType.ReturnDown:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.ReturnDown();
                });
                break;
            case MovementType.ReturnRight:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.ReturnRight();
                });
                break;
            // ReturnLeft is also what CloseApplication calls to leave the main shop on Escape, and
            // ReturnRight is what it calls to leave Options.
            case MovementType.ReturnLeft:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    PanelMoveController.Instance.ReturnLeft();
                });
                break;
            // From here on, every Return case calls the same method that CloseApplication calls
            // directly for the matching shop or credits position on Escape.
            case MovementType.GameModes:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.GameModes();
                });
                break;
            case MovementType.ReturnGameModes:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.ReturnGameModes();
                });
                break;
            case MovementType.Coins:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.Coins();
                });
                break;
            case MovementType.ReturnCoins:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.ReturnCoins();
                });
                break;
            case MovementType.Shield:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.Shield();
                });
                break;
            case MovementType.ReturnShield:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.ReturnShield();
                });
                break;
            case MovementType.Skins:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.Skins();
                });
                break;
            case MovementType.ReturnSkins:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.ReturnSkins();
                });
                break;
            // ChangeGameMode reaches buying through ShopMoveController.BuyTurboMode and
            // BuyHardcoreMode, not through these cases.
            case MovementType.TurboMode:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.TurboMode();
                });
                break;
            case MovementType.ReturnTurboMode:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.ReturnTurboMode();
                });
                break;
            case MovementType.HardMode:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.HardMode();
                });
                break;
            case MovementType.ReturnHardMode:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    ShopMoveController.Instance.ReturnHardMode();
                });
                break;
            // Credits and ReturnCredits are the only pair handled by CreditsMoveController.
            case MovementType.Credits:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    CreditsMoveController.Instance.Credits();
                });
                break;
            case MovementType.ReturnCredits:
                GetComponent<Button>().onClick.AddListener(delegate
                {
                    CreditsMoveController.Instance.ReturnCredits();
                });
                break;
        }
    }
}
