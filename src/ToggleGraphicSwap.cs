using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the toggle's target graphic only while the toggle is off, so it works as the "Off" image.
/// </summary>
public class ToggleGraphicSwap : MonoBehaviour {
    public Toggle _toggle;
    private Toggle toggle {
        // Falls back to the Toggle on this object when none is assigned, caching it in the field.
        get { return _toggle ?? (_toggle = GetComponent<Toggle>()); }
    }

    public void Awake()
    {
        // Register for callback target
        toggle.onValueChanged.AddListener(OnTargetToggleValueChanged);
    }
    public void OnEnable()
    {
        // Make sure the "Off" graphic is only on when the target graphic is off
        // in case the onValueChanged event already fired before OnEnable or Awake calls.
        toggle.targetGraphic.enabled = !toggle.isOn;
    }
    public void OnTargetToggleValueChanged(bool on)
    {
        toggle.targetGraphic.enabled = !on;
    }
}
