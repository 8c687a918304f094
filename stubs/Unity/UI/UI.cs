// Stand-in for UnityEngine.UI (the Unity engine is not available here): the UI components as plain
// data, with nothing drawn. A click is a call of the EventTrigger handler (see EventSystems).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Slider : Selectable
    {
        public float minValue;
        public float maxValue = 1f;
        float m_value;

        /// <summary>
        /// Setting value here only clamps it to the min and max; Unity's Slider also honors
        /// wholeNumbers and invokes onValueChanged.
        /// </summary>
        public float value
        {
            get { return m_value; }
            set { m_value = Mathf.Clamp(value, minValue, maxValue); }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public Vector2 normalizedPosition;

        public float horizontalNormalizedPosition
        {
            get { return normalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, normalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return normalizedPosition.y; }
            set { normalizedPosition = new Vector2(normalizedPosition.x, value); }
        }
    }

    public class Shadow : UIBehaviour
    {
    }
}
