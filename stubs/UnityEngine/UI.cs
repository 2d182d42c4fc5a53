// Stand-in for Unity's UI and event system: Text, Image, Button, Slider, Toggle, InputField,
// UnityEvent and the pointer handlers. Nothing is drawn; the start prints the texts.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var l in listeners.ToArray()) l();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Text : Graphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class Image : Graphic { }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// value is not clamped here. Unity's Slider keeps value between minValue and maxValue,
        /// which are 0 and 1 by default.
        /// </summary>
        public float value { get; set; }
    }

    public class Toggle : Behaviour
    {
        /// <summary>
        /// Setting isOn fires no event, while Unity's Toggle invokes onValueChanged.
        /// </summary>
        public bool isOn { get; set; }
    }

    public class InputField : Behaviour
    {
        string value = "";
        public int characterLimit { get; set; }
        public Text textComponent { get; set; }
        /// <summary>Cut to characterLimit when it is above 0, and shown in textComponent.</summary>
        public string text
        {
            get => value;
            set
            {
                this.value = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value ?? "";
                if (textComponent != null) textComponent.text = this.value;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
