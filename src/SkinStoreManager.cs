using UnityEngine;

/// <summary>
/// The menu's skin store; leaving it puts the current skin back.
/// </summary>
public class SkinStoreManager : MonoBehaviour
{
    private static SkinStoreManager instance;

    public static SkinStoreManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void BackButton()
    {
        GameManager.Instance.SelecCurrentSkin();
    }
}
