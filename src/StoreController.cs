/*
 * Reflects game-mode purchases on the store UI: GameManager decides whether a purchase succeeds,
 * and this only swaps the buy button's cost and coin icon for an acquired label and disables the
 * button. Start registers with GameManager and syncs modes already owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GameManager.Instance.SetStoreController(this);
		UpdateModes();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void BuyTurboMode(int cost)
	{
		// The UI changes only when GameManager reports success, so a failed purchase leaves the
		// button as it was.
		if (GameManager.Instance.BuyTurboMode(cost))
		{
			Singleton<AudioManager>.Instance.PlaySound(10);

			// Found by tag, so an active object tagged BtBuyTurbo must exist in the scene.
			GameObject go = GameObject.FindGameObjectWithTag("BtBuyTurbo");

			go.transform.Find("txtCost").gameObject.SetActive(false);
			go.transform.Find("imgCoin").gameObject.SetActive(false);
			go.transform.Find("txtAcquired").gameObject.SetActive(true);
			go.gameObject.GetComponent<Button>().interactable = false;
		}
	}

	public void BuyHardcoreMode(int cost)
	{
		if (GameManager.Instance.BuyHardcoreMode(cost))
		{
			Singleton<AudioManager>.Instance.PlaySound(10);

			GameObject go = GameObject.FindGameObjectWithTag("BtBuyHardcore");

			go.transform.Find("txtCost").gameObject.SetActive(false);
			go.transform.Find("imgCoin").gameObject.SetActive(false);
			go.transform.Find("txtAcquired").gameObject.SetActive(true);
			go.gameObject.GetComponent<Button>().interactable = false;
		}
	}

	public void UpdateModes()
	{
		if (GameManager.Instance.GetTurboModeBought())
		{
			// Child names along this path must match the hierarchy, since Transform.Find returns
			// null for a missing child.
			Transform go = transform.Find("MenuStoreTurboMode").Find("pnlBackground").Find("pnlMiddle").Find("pnlTurboMode").Find("btBuy");

			go.Find("txtCost").gameObject.SetActive(false);
			go.Find("imgCoin").gameObject.SetActive(false);
			go.Find("txtAcquired").gameObject.SetActive(true);
			go.gameObject.GetComponent<Button>().interactable = false;
		}

		if (GameManager.Instance.GetHardcoreModeBought())
		{
			Transform go = transform.Find("MenuStoreHardcoreMode").Find("pnlBackground").Find("pnlMiddle").Find("pnlHardcoreMode").Find("btBuy");

			go.Find("txtCost").gameObject.SetActive(false);
			go.Find("imgCoin").gameObject.SetActive(false);
			go.Find("txtAcquired").gameObject.SetActive(true);
			go.gameObject.GetComponent<Button>().interactable = false;
		}
	}

	public void BuyShields(int num)
	{
		// Price by pack size: 25 costs 250, 50 costs 400, any other count falls back to 100.
		int cost = 100;

		switch (num)
		{
			case 25: cost = 250; break;
			case 50: cost = 400; break;
			default: break;
		}

		GameManager.Instance.BuyShields(num, cost);
	}
}
