// Stand-in for Unity's UI (UnityEngine.UI) and UnityEvent: graphics with a colour, Text, Image,
// Button with its onClick, and an InputField whose focus the host sets.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform) transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        Sprite m_override;
        public Sprite sprite;

        /// <summary>Shown instead of sprite while set.</summary>
        public Sprite overrideSprite { get { return m_override ?? sprite; } set { m_override = value; } }

        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class Selectable : MonoBehaviour
    {
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
        /// <summary>Set by the host as the player focuses and leaves the field.</summary>
        public bool isFocused { get; set; }
    }
}
