using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : Singleton<Preloader>
{
    AsyncOperation asyncMenu;
    AsyncOperation asyncGame;

    // Use this for initialization
    public void Start()
    {
       
    }

    /// <summary>
    /// Starts loading the menu but holds activation. ActivateMenu must be called later to switch
    /// scenes.
    /// </summary>
    public void LoadSceneMenu()
    {
        
        StartCoroutine(LoadMenu());
    }

    public void LoadSceneGame()
    {
        StartCoroutine(LoadGame());
    }

    IEnumerator LoadMenu()
    {

        // The Application loads the Scene in the background as the current Scene runs.
        // This is particularly good for creating loading screens. You could also load the Scene by build //number.
        asyncMenu = SceneManager.LoadSceneAsync("SimpleMenu");
        asyncMenu.allowSceneActivation = false;

        // With activation held, the operation does not finish, so this coroutine waits until
        // ActivateMenu is called.
        yield return asyncMenu;
    }

    IEnumerator LoadGame()
    {

      
        // The Application loads the Scene in the background as the current Scene runs.
        // This is particularly good for creating loading screens. You could also load the Scene by build //number.
        asyncGame = SceneManager.LoadSceneAsync("Game");
        asyncGame.allowSceneActivation = false;

        yield return asyncGame;
    }

    /// <summary>
    /// Throws if called before LoadSceneMenu has started the load.
    /// </summary>
    public void ActivateMenu()
    {
        asyncMenu.allowSceneActivation = true;
    }

    public void ActivateGame()
    {
        asyncGame.allowSceneActivation = true;
    }

    /// <summary>
    /// Returns 0 to 1, holding at 0.9 until activation, while GetProgresMenu returns 0 to 100. Both
    /// return 0 before loading starts.
    /// </summary>
    public float GetProgresGame()
    {
        if (asyncGame != null) return asyncGame.progress;
        return 0;
    }
    public float GetProgresMenu()
    {
        if (asyncMenu != null) return asyncMenu.progress * 100;
        return 0;
    }

}
