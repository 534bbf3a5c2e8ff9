/*
 * Makes this object's Button show the ranking through the GooglePlayManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingButton : MonoBehaviour {

	void Start () {
        GetComponent<Button>().onClick.AddListener(delegate
        {
            Singleton<GooglePlayManager>.Instance.ShowRanking();
        });
	}
}
