/*
 * On Awake, if a GameManager instance exists, passes it the main camera and this scene's
 * background for the GradientColorChanger, and hands over the particle and background objects.
 */
using UnityEngine;

public class Assaing : MonoBehaviour {
    public GameObject background;
    public GameObject particleBackGround;
    public GameObject particleStart;
    public GameObject[] backGrounds;

    void Awake() {
        if (GameManager.Instance) {
            GameManager.Instance.GetComponent<GradientColorChanger>().SetGradientsObjects(Camera.main, background);
            GameManager.Instance.SetParticlesAndBackGround(particleBackGround, particleStart, backGrounds);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
