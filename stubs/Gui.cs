// Plain stand-in for Unity's immediate-mode GUI, screen and touch input: only the members that
// src/ calls. Nothing is rendered; each frame's controls are recorded in Player.screen.

using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public const int width = 800;

		public const int height = 480;
	}

	/// <summary>
	/// One control that a frame drew, with its rect on the screen.
	/// </summary>
	public class Drawn
	{
		public string kind;

		public string text;

		public Rect rect;

		public int fontSize;

		public override string ToString()
		{
			return kind + " \"" + text + "\" at " + rect + " font " + fontSize;
		}
	}

	public static class GUI
	{
		/// <summary>
		/// The frame's tap, until a button takes it.
		/// </summary>
		internal static Vector2? tap;

		private static Vector2 offset;

		private static Rect? view;

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			Draw("Label", position, content, style.fontSize);
		}

		/// <summary>
		/// True when the frame's tap falls inside; the first button that takes it uses it up.
		/// </summary>
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			Rect rect = Draw("Button", position, content, style.fontSize);
			if (tap == null || !rect.Contains(tap.Value) || (view != null && !view.Value.Contains(tap.Value)))
			{
				return false;
			}
			tap = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Draw("Texture", position, new GUIContent(image), 0);
		}

		/// <summary>
		/// Until EndScrollView, controls move by the view's corner less the clamped scroll position,
		/// and show and take taps only inside the view.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Math.Clamp(scrollPosition.x, 0f, Math.Max(0f, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height));
			offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			view = position;
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			offset = Vector2.zero;
			view = null;
		}

		private static Rect Draw(string kind, Rect position, GUIContent content, int fontSize)
		{
			Rect rect = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			if (view == null || (rect.x < view.Value.x + view.Value.width && view.Value.x < rect.x + rect.width && rect.y < view.Value.y + view.Value.height && view.Value.y < rect.y + rect.height))
			{
				Player.screen.Add(new Drawn { kind = kind, text = content.image != null ? content.image.name : content.text, rect = rect, fontSize = fontSize });
			}
			return rect;
		}
	}

	/// <summary>
	/// Measures text by one simple rule: a character is half the font size wide, a line 1.2 times
	/// the font size high.
	/// </summary>
	public class GUIStyle
	{
		public int fontSize;

		public TextAnchor alignment;

		public Font font;

		public bool wordWrap;

		public GUIStyleState normal = new GUIStyleState();

		public GUIStyleState onNormal = new GUIStyleState();

		public GUIStyleState active = new GUIStyleState();

		public GUIStyle(string styleName)
		{
		}

		/// <summary>
		/// One line per '\n'; wrapping is not applied.
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = content.text.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Math.Max(longest, line.Length);
			}
			return new Vector2(longest * fontSize / 2f, lines.Length * 1.2f * fontSize);
		}

		/// <summary>
		/// With wordWrap, words that pass the width start a new line.
		/// </summary>
		public float CalcHeight(GUIContent content, float width)
		{
			int lines = 0;
			float perLine = width / (fontSize / 2f);
			foreach (string line in content.text.Split('\n'))
			{
				lines++;
				int used = 0;
				foreach (string word in line.Split(' '))
				{
					if (wordWrap && used > 0 && used + 1 + word.Length > perLine)
					{
						lines++;
						used = word.Length;
					}
					else
					{
						used += (used > 0 ? 1 : 0) + word.Length;
					}
				}
			}
			return lines * 1.2f * fontSize;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIContent
	{
		public string text;

		public Texture image;

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(Texture image)
		{
			text = "";
			this.image = image;
		}
	}

	/// <summary>
	/// Missing art: a blank placeholder with a name.
	/// </summary>
	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Font : Object
	{
	}

	/// <summary>
	/// The frame's touches and Escape key, set by the player's typed input.
	/// </summary>
	public static class Input
	{
		internal static Touch[] current = new Touch[0];

		internal static bool escape;

		internal static bool reset;

		public static int touchCount
		{
			get { return current.Length; }
		}

		public static Touch[] touches
		{
			get { return current; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == KeyCode.Escape && escape && !reset;
		}

		/// <summary>
		/// No key counts for the rest of the frame.
		/// </summary>
		public static void ResetInputAxes()
		{
			reset = true;
		}
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 deltaPosition;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		Escape
	}
}
