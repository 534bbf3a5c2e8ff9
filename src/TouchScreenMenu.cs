/*
 * Detects horizontal swipes of the first touch for the menu, at most one per touch, and holds
 * menuPosition, which PanelMoveController and ShopMoveController write as panels change.
 */
using UnityEngine;

public class TouchScreenMenu : MonoBehaviour
{
	private static TouchScreenMenu instance;
	public SwipeDirection direction;
	private Vector3 touchPosition;
	private Vector3 currentPos;
	private bool swipeDone;
	public MenuPositon menuPosition;
	private float swipeResistanceX;

	public static TouchScreenMenu Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		// 10% of width: 108 pixels on a 1080-wide screen.
		swipeResistanceX = Screen.width * .1f;
	}

	// Update is called once per frame
	void Update()
	{
		direction = SwipeDirection.None;

		if (Input.touchCount > 0)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				touchPosition = Input.touches[0].position;
			}

			if (Input.touches[0].phase == TouchPhase.Moved)
			{
				currentPos = Input.touches[0].position;

				Vector2 dif = touchPosition - currentPos;

				if (Mathf.Abs(dif.x) > swipeResistanceX && Mathf.Abs(dif.x) > Mathf.Abs(dif.y) && !swipeDone)
				{
					direction |= (dif.x < 0 ? SwipeDirection.Left : SwipeDirection.Right);
					swipeDone = true;
				}
			}

			if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
			{
				swipeDone = false;
			}
		}
	}

	public bool IsSwiping(SwipeDirection dir)
	{
		// True only in the frame the swipe is detected, since Update clears direction every frame.
		return (dir & direction) != 0;
	}
}
