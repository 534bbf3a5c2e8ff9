/*
 * Drives the menu panel's Animator: each Move or Return method fires one pre-hashed trigger, and
 * the horizontal ones also record the destination on TouchScreenMenu.menuPosition so swipe
 * handling knows which screen is showing. Awake publishes the latest instance through a static
 * property. When GameManager reports the match finished, Start runs LockOnStart to block the panel
 * briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelMoveController : MonoBehaviour {
	private Animator animator;

	/// <summary>
	/// Hashed once per class so SetTrigger skips string lookups; each name must match a trigger
	/// parameter in the Animator controller.
	/// </summary>
	private static readonly int
	K_trigger_Up = Animator.StringToHash("tgUp"),
	K_trigger_ReturnUp = Animator.StringToHash("tgReturnUp"),
	K_trigger_Down = Animator.StringToHash("tgDown"),
	K_trigger_ReturnDown = Animator.StringToHash("tgReturnDown"),
	K_trigger_Right = Animator.StringToHash("tgRight"),
	K_trigger_ReturnRight = Animator.StringToHash("tgReturnRight"),
	K_trigger_Left = Animator.StringToHash("tgLeft"),
	K_trigger_ReturnLeft = Animator.StringToHash("tgReturnLeft"),
	K_trigger_Fast = Animator.StringToHash("tgFastStart"),
	K_trigger_ReturnFast = Animator.StringToHash("tgReturnFastStart");


	private static PanelMoveController instance;

	public static PanelMoveController Instance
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

		if (GameManager.Instance.GetPartidaAcabada())
		{
			StartCoroutine(LockOnStart());
		}
	}

	/// <summary>
	/// LockGUI toggles, so starting from an interactable CanvasGroup the first call disables
	/// interaction and the second, half a second later, restores it.
	/// </summary>
	public IEnumerator LockOnStart()
	{
		LockGUI();
		yield return new WaitForSeconds(0.5f);
		LockGUI();
	}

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

	public void MoveUp()
	{
		animator.SetTrigger(K_trigger_Up);
	}

	public void ReturnUp()
	{
		animator.SetTrigger(K_trigger_ReturnUp);
	}

	public void MoveDown()
	{
		animator.SetTrigger(K_trigger_Down);
	}

	public void ReturnDown()
	{
		animator.SetTrigger(K_trigger_ReturnDown);
	}

	public void MoveRight()
	{
		TouchScreenMenu.Instance.menuPosition = MenuPositon.Options;
		animator.SetTrigger(K_trigger_Right);
	}

	public void ReturnRight()
	{
		TouchScreenMenu.Instance.menuPosition = MenuPositon.MainMenu;
		animator.SetTrigger(K_trigger_ReturnRight);
	}

	public void MoveLeft()
	{
		TouchScreenMenu.Instance.menuPosition = MenuPositon.Shop;
		animator.SetTrigger(K_trigger_Left);
	}

	public void ReturnLeft()
	{
		TouchScreenMenu.Instance.menuPosition = MenuPositon.MainMenu;
		animator.SetTrigger(K_trigger_ReturnLeft);
	}

	public void FastStart()
	{
		animator.SetTrigger(K_trigger_Fast);
	}

	public void ReturnFastStart()
	{
		animator.SetTrigger(K_trigger_ReturnFast);
	}
}
