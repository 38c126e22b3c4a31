// Stand-in for the engine's immediate GUI: each call is kept as a line for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static string clicked;	// the text of the button the host clicked this frame
		public static List<string> lines = new List<string>();
		static Stack<Rect> groups = new Stack<Rect>();

		public static bool Button(Rect position, string text)
		{
			Show("Button", text, position);
			return text == clicked;
		}

		public static void Box(Rect position, string text)
		{
			Show("Box", text, position);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Show("Texture", "", position);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(Show("Group", "", position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		// Keeps the call as a line, its rect moved by the enclosing group, and returns that rect
		static Rect Show(string what, string text, Rect position)
		{
			if (groups.Count > 0)
			{
				position.x += groups.Peek().x;
				position.y += groups.Peek().y;
			}
			lines.Add((what + " (" + position.x + ", " + position.y + ", " + position.width + ", " + position.height + ") " + text).TrimEnd());
			return position;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin
	{
	}

	// A blank placeholder of the given size
	public class Texture2D
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
