using UnityEngine;

/// <summary>
/// UI button entry points that only forward to the IAPManager singleton.
/// </summary>
public class IAPController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BuyPileOfCoins()
    {
        IAPManager.Instance.BuyPileOfCoins();
    }
    public void BuyBagOfCoins()
    {
        IAPManager.Instance.BuyBagOfCoins();
    }
    public void BuyChestOfCoins()
    {
        IAPManager.Instance.BuyChestOfCoins();
    }
}
