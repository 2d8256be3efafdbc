// Stand-in for the engine's UI and event system types; the host delivers pointer events itself.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        /// <summary>
        /// Null until set; Unity's Image gives its default material instead.
        /// </summary>
        public Material material;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
