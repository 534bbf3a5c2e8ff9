/*
 * Navigates the shop's nested panels through its Animator: each method records where the shop now
 * is, fires the matching trigger by name and re-points the shared back button so pressing it
 * undoes that step. Awake exposes the latest instance statically. Top-level pages send back to
 * ReturnLeft and mode pages to ReturnGameModes, so back walks up one level at a time.
 */
using UnityEngine;

public class ShopMoveController : MonoBehaviour
{
	public OptionsButton btBack;
	private Animator animator;

	private static ShopMoveController instance;

	public ShopPositon shopPosition;

	public static ShopMoveController Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		if (animator == null)
		{
			Debug.LogError("No animator found");
		}
	}

	/// <summary>
	/// Toggles rather than sets, so callers must pair calls to restore interaction.
	/// </summary>
	public void LockGUI()
	{
		CanvasGroup cg = GetComponent<CanvasGroup>();
		if (cg.interactable)
		{
			cg.interactable = false;
		}
		else
		{
			cg.interactable = true;
		}
	}

	public void GameModes()
	{
		shopPosition = ShopPositon.MainModes;
		animator.SetTrigger("tgGameModes");

		btBack.type = MovementType.ReturnGameModes;
		btBack.SetListener();
	}

	public void ReturnGameModes()
	{
		shopPosition = ShopPositon.MainShop;
		animator.SetTrigger("tgReturnGameModes");

		btBack.type = MovementType.ReturnLeft;
		btBack.SetListener();
	}

	public void Coins()
	{
		shopPosition = ShopPositon.Coins;
		animator.SetTrigger("tgCoins");

		btBack.type = MovementType.ReturnCoins;
		btBack.SetListener();
	}

	/// <summary>
	/// Buying coins stays on the Coins page, so back still uses ReturnCoins.
	/// </summary>
	public void BuyCoins()
	{
		shopPosition = ShopPositon.Coins;
		animator.SetTrigger("tgBuyCoins");

		btBack.type = MovementType.ReturnCoins;
		btBack.SetListener();
	}

	public void ReturnCoins()
	{
		shopPosition = ShopPositon.MainShop;
		animator.SetTrigger("tgReturnCoins");

		btBack.type = MovementType.ReturnLeft;
		btBack.SetListener();
	}

	public void Shield()
	{
		shopPosition = ShopPositon.Shields;
		animator.SetTrigger("tgShield");

		btBack.type = MovementType.ReturnShield;
		btBack.SetListener();
	}

	public void ReturnShield()
	{
		shopPosition = ShopPositon.MainShop;
		animator.SetTrigger("tgReturnShield");

		btBack.type = MovementType.ReturnLeft;
		btBack.SetListener();
	}

	public void Skins()
	{
		// Skins is tracked as a menu position on TouchScreenMenu, not in shopPosition, which keeps
		// its previous value.
		TouchScreenMenu.Instance.menuPosition = MenuPositon.Skins;
		animator.SetTrigger("tgSkins");

		btBack.type = MovementType.ReturnSkins;
		btBack.SetListener();
	}

	public void ReturnSkins()
	{
		// SkinStoreManager.BackButton runs before the position changes and the return animation
		// starts.
		SkinStoreManager.Instance.BackButton();
		TouchScreenMenu.Instance.menuPosition = MenuPositon.Shop;
		animator.SetTrigger("tgReturnSkins");

		btBack.type = MovementType.ReturnLeft;
		btBack.SetListener();
	}

	public void TurboMode()
	{
		shopPosition = ShopPositon.TurboMode;
		animator.SetTrigger("tgTurboMode");

		btBack.type = MovementType.ReturnTurboMode;
		btBack.SetListener();
	}

	/// <summary>
	/// A purchase keeps the player on the turbo page; only the animation trigger differs from
	/// TurboMode.
	/// </summary>
	public void BuyTurboMode()
	{
		shopPosition = ShopPositon.TurboMode;
		animator.SetTrigger("tgBuyTurbo");

		btBack.type = MovementType.ReturnTurboMode;
		btBack.SetListener();
	}

	public void ReturnTurboMode()
	{
		// Mode pages return to the game-modes list, not the shop root.
		shopPosition = ShopPositon.MainModes;
		animator.SetTrigger("tgReturnTurboMode");

		btBack.type = MovementType.ReturnGameModes;
		btBack.SetListener();
	}

	public void HardMode()
	{
		shopPosition = ShopPositon.HardcoreMode;
		animator.SetTrigger("tgHardMode");

		btBack.type = MovementType.ReturnHardMode;
		btBack.SetListener();
	}

	/// <summary>
	/// Same pattern as BuyTurboMode, for the hardcore page.
	/// </summary>
	public void BuyHardcoreMode()
	{
		shopPosition = ShopPositon.HardcoreMode;
		animator.SetTrigger("tgBuyHardcore");

		btBack.type = MovementType.ReturnHardMode;
		btBack.SetListener();
	}

	public void ReturnHardMode()
	{
		shopPosition = ShopPositon.MainModes;
		animator.SetTrigger("tgReturnHardMode");

		btBack.type = MovementType.ReturnGameModes;
		btBack.SetListener();
	}
}
