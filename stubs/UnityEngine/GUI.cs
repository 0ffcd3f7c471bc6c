// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, written from the calls of
// FlipBlack's scripts. Groups offset and clip what they hold; each frame keeps what was drawn on screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// One control drawn on screen: kind, style name, text, texture name and its visible screen rect.
		public record Drawn(string kind, string style, string text, string texture, Rect rect);

		static readonly Stack<(Vector2 offset, Rect clip)> groups = new Stack<(Vector2, Rect)>();

		public static GUISkin skin { get; set; }

		internal static void Reset()
		{
			groups.Clear();
			groups.Push((new Vector2(0, 0), new Rect(0, 0, Screen.width, Screen.height)));
		}

		public static void BeginGroup(Rect position)
		{
			Rect onScreen = OnScreen(position);
			groups.Push((new Vector2(onScreen.x, onScreen.y), Clip(onScreen, groups.Peek().clip)));
		}

		public static void EndGroup() => groups.Pop();

		public static bool Button(Rect position, string text, GUIStyle style)
			=> Place("Button", position, text, style.name, null) is Rect shown && Host.TakeClick(shown) != null;

		public static void Label(Rect position, string text, GUIStyle style) => Place("Label", position, text, style.name, null);

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image) Place("Texture", position, null, null, image.name);
		}

		// The value under a click inside its rect, else the value given.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Place("Slider", position, null, null, null) is not Rect shown || Host.TakeClick(shown) is not Vector2 click) return value;
			Rect full = OnScreen(position);
			return leftValue + (rightValue - leftValue) * Math.Clamp((click.x - full.x) / full.width, 0, 1);
		}

		// The control's screen rect, clipped by the open groups; null when nothing of it is on screen.
		static Rect? Place(string kind, Rect position, string text, string style, string texture)
		{
			Rect shown = Clip(OnScreen(position), groups.Peek().clip);
			if (shown.width <= 0 || shown.height <= 0) return null;
			Host.Drawn.Add(new Drawn(kind, style, text, texture, shown));
			return shown;
		}

		static Rect OnScreen(Rect position)
		{
			Vector2 offset = groups.Peek().offset;
			return new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
		}

		static Rect Clip(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Min(a.x + a.width, b.x + b.width) - x, Math.Min(a.y + a.height, b.y + b.height) - y);
		}
	}
}
