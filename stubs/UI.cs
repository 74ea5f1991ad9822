// Stand-in for Unity's UI packages, UnityEngine.UI (Text, Image) and UnityEngine.EventSystems
// (IPointerClickHandler, PointerEventData, EventSystem): fields only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;
        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0f, 1f); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class EventSystem : Behaviour { }
}
