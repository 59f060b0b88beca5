// Stand-in for Unity's UI components, written for this project (not Unity's code): they hold
// what the menus set and draw nothing.
namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public bool interactable { get; set; } = true;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class Toggle : Behaviour
	{
		public bool isOn { get; set; }
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}
}
