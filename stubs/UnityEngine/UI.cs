// Stand-in for the Unity engine: the uGUI components (UnityEngine.UI).
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
		public Direction direction;
		/// <summary>
		/// A plain field here; Unity clamps it and raises onValueChanged.
		/// </summary>
		public float value;
	}
}

namespace UnityEngine
{
	public sealed class CanvasGroup : Component
	{
		public float alpha = 1f;
	}
}
