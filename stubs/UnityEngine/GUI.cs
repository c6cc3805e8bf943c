// A plain stand-in for the Unity engine's immediate GUI: it records what each frame draws and answers the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static Vector2? click;
		public static List<string> drawn = new List<string>();

		public static void Box(Rect position, string text)
		{
			Draw("Box", position, text);
		}

		public static void Box(Rect position, Texture image)
		{
			Draw("Box", position, image);
		}

		public static bool Button(Rect position, string text)
		{
			return Draw("Button", position, text);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Draw("Button", position, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Draw("DrawTexture", position, image);
		}

		static bool Draw(string kind, Rect position, object content)
		{
			drawn.Add(kind + " " + position + " " + (content + "").Replace("\r\n", " ") + " " + matrix.angle);
			// The button is true whenever the host's click falls inside the rectangle, with no
			// press and release as in Unity.
			return click is Vector2 point && point.x >= position.x && point.x < position.x + position.width && point.y >= position.y && point.y < position.y + position.height;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The pivot is ignored and only the angle is added, unlike Unity, which rotates GUI.matrix
		/// around the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix.angle += angle;
		}
	}
}
