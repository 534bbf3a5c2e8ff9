/*
 * Links a Toggle to music or sound, where checked means GameManager's flag is off, and sends each
 * change to AudioManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleInit : MonoBehaviour {

	private Toggle toggle;
	public ToggleType type;

	void Start () {
		toggle = GetComponent<Toggle>();
		switch (type) {
			case ToggleType.Music:
					// isOn is set before AddListener, so the listener misses this change and the
					// explicit call below sends the starting value.
					toggle.isOn = !GameManager.Instance.musicOn;
					toggle.onValueChanged.AddListener((value) => {
						Singleton<AudioManager>.Instance.MusicChange(value);
					});
					Singleton<AudioManager>.Instance.MusicChange(toggle.isOn);
					break;
			case ToggleType.Sound:
					toggle.isOn = !GameManager.Instance.soundOn;
					toggle.onValueChanged.AddListener((value) => {
						Singleton<AudioManager>.Instance.SoundChange(value);
					});
					Singleton<AudioManager>.Instance.SoundChange(toggle.isOn);
					break;
			default:
					break;
		}
	}
}
