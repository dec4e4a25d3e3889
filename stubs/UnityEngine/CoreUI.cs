// Stands in for UnityEngine.UI: Graphic, Image, Text, Selectable, Button, Slider, Navigation, SpriteState (state only, no drawing).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public struct Navigation
    {
        [Flags] public enum Mode { None = 0, Automatic = 3 }
        public Mode mode { get; set; }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
        public SpriteState spriteState { get; set; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float m_Value;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        public virtual float value
        {
            get => m_Value;
            // This clamps only to 0..1, because this stub has no minValue, maxValue or
            // wholeNumbers; Unity's Slider clamps to its own range and rounds when wholeNumbers is
            // set.
            set { float v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }
}
