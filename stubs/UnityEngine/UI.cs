// Stand-in for Unity's UI package (UnityEngine.UI): Graphic, Text, Image, Selectable, Button, Toggle. Nothing is drawn. Not Unity's code; written from the game's calls.
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Graphic : Behaviour
{
    public Color color { get; set; } = Color.white;
}

public class Text : Graphic
{
    public string text { get; set; } = "";
}

public class Image : Graphic
{
    public Sprite sprite { get; set; }
}

public class Selectable : Behaviour
{
    public bool interactable { get; set; } = true;
    public Graphic targetGraphic { get; set; }

    // Its own flag and every CanvasGroup on this object and its ancestors.
    public bool IsInteractable()
    {
        if (!interactable)
        {
            return false;
        }
        for (Transform t = transform; t != null; t = t.parent)
        {
            foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
            {
                if (!group.interactable)
                {
                    return false;
                }
            }
        }
        return true;
    }
}

public class Button : Selectable
{
    public class ButtonClickedEvent : UnityEvent
    {
    }

    public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
}

public class Toggle : Selectable
{
    private bool on;

    public class ToggleEvent : UnityEvent<bool>
    {
    }

    public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

    // Setting a different value tells onValueChanged.
    public bool isOn
    {
        get { return on; }
        set
        {
            if (on != value)
            {
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
