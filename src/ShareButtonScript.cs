/*
 * Shares on Android through an ACTION_SEND chooser, sending either a capture of the current screen
 * or a PNG bundled as a resource. ButtonShare dresses the screen, builds a score message, disables
 * the Button and starts ShareScreenshot. That coroutine hides tagged objects, waits for the frame
 * to finish, saves the screen as a timestamped PNG in persistentDataPath, launches the chooser and
 * then undoes its UI changes. ButtonShareImage runs ShareImage, which saves the resource's bytes
 * the same way. _isProcessing stops a second coroutine from starting while one runs.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ShareButtonScript : MonoBehaviour {

    private bool _isProcessing;     //to store if the screenshot is being processed
    /// <summary>
    /// This starts as the localized image message set in Start. ButtonShare overwrites it, so a
    /// later ButtonShareImage sends the screenshot text.
    /// </summary>
    private string message;

    public Image buttonShare;
    public GameObject tittle;
    public Text newRecordCenter;
    public GameObject panelThin;
    public GameObject panelThick;

    // Use this for initialization
    void Start()
    {
        message = Singleton<LocalizationManager>.Instance.GetLocalizedValue("share_message_image");
    }

    public void ButtonShare()
    {
        // The Button stays non-interactable from the capture start until the end of
        // ShareScreenshot, so taps in between are ignored.
        if (GetComponent<Button>().interactable)
        {
            buttonShare.enabled = false;
            tittle.SetActive(true);
            panelThin.SetActive(true);
            panelThick.SetActive(false);
            // The record text and trophy show only for a new record, and they are hidden again at
            // the end of ShareScreenshot under the same check.
            if (GameManager.Instance.GetNewRecord())
            {
                message = Singleton<LocalizationManager>.Instance.GetLocalizedValue("share_message_screenshot_record") + GameManager.Instance.GetScoreActual() + "!\nAndroid -> https://play.google.com/store/apps/details?id=com.examplestudio.app  \niOS -> https://itunes.apple.com/us/app/example-app/id0000000000?l=es&ls=1&mt=8";
                newRecordCenter.GetComponent<Text>().enabled = true;
                newRecordCenter.transform.Find("imgTrofeo").gameObject.SetActive(true);
            }
            else
            {
                message = Singleton<LocalizationManager>.Instance.GetLocalizedValue("share_message_screenshot1") + GameManager.Instance.GetScoreActual() + Singleton<LocalizationManager>.Instance.GetLocalizedValue("share_message_screenshot2");
            }
            Debug.Log("Mensaje: " + message);

            if (!_isProcessing)
            {
                GetComponent<Button>().interactable = false;
                StartCoroutine(ShareScreenshot());
            }
        }
    }

    public void ButtonShareImage()
    {
        Debug.Log("Mensaje: " + message);

        if (!_isProcessing)
        {
            StartCoroutine(ShareImage());
        }
    }

    public IEnumerator ShareScreenshot()
    {
        // FindGameObjectsWithTag returns only active objects, so this array is kept to reactivate
        // exactly these later; once hidden, they could no longer be found by tag.
        GameObject[] hiddenObjects = GameObject.FindGameObjectsWithTag("ObjectHiddenShare");
        foreach(GameObject go in hiddenObjects)
        {
            go.SetActive(false);
        }

        _isProcessing = true;
        // ReadPixels has to run after rendering ends so the capture holds this frame with the
        // tagged objects already hidden.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        // RGB24 keeps no alpha. The texture lives only until its PNG bytes are encoded and is
        // destroyed right after.
        Texture2D screenTexture = new Texture2D(width, height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // The file name is local time to the second, so two captures in the same second write to
        // the same path.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        // In the editor the file is still written, but no share sheet opens.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), string.Empty + message);
            // This later setType replaces the text/plain set above, so the intent goes out as
            // image/jpeg, with the file as the stream and the message as the text.
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
            // startActivity returns without waiting for the user, so the UI below is restored
            // right after the chooser is launched.
            currentActivity.Call("startActivity", chooser);
        }

        _isProcessing = false;

        buttonShare.enabled = true;
        tittle.SetActive(false);
        panelThin.SetActive(false);
        panelThick.SetActive(true);
        foreach (GameObject go in hiddenObjects)
        {
            go.SetActive(true);
        }

        if (GameManager.Instance.GetNewRecord())
        {
            newRecordCenter.GetComponent<Text>().enabled = false;
            newRecordCenter.transform.Find("imgTrofeo").gameObject.SetActive(false);
        }
        GetComponent<Button>().interactable = true;
    }

    public IEnumerator ShareImage()
    {
        string imageName = "share_cubeat";
        _isProcessing = true;
        yield return new WaitForEndOfFrame();

        int width = 1080;
        int height = 1080;
        Texture2D screenTexture = new Texture2D(width, height, TextureFormat.RGB24, true);
        screenTexture.Apply();
        Destroy(screenTexture);

        // Resources.Load reads this as a TextAsset, so the bundled bytes are copied to disk
        // unchanged.
        byte[] dataToSave = Resources.Load<TextAsset>(imageName).bytes;
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), string.Empty + message);
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
            currentActivity.Call("startActivity", chooser);
        }

        _isProcessing = false;

        GetComponent<Button>().interactable = true;
    }
}
