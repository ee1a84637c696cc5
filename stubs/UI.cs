// Stand-in of Unity's UI and event system (not Unity itself): the label, the image and the pointer
// handlers that the game's scripts use. Nothing is drawn. See README.md.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
