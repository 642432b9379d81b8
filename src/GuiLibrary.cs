/*
 * Scales GUI rectangles given in percent of the screen to pixels and draws labels, buttons and
 * textures in them. ToyLabel and ToyButton share one fitting loop. It grows the font in steps of
 * two, starting from a ToyStyle's minimum. It stops when the text no longer fits the rectangle
 * minus its margin or passes the maximum size, then steps back once. ToyStyle carries font,
 * colour, alignment, wrap and the size range, and ToyTextureStyle carries only the scale mode. The
 * drawing calls use Unity's immediate-mode GUI, so they belong in OnGUI.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ToyStyle
{
	public int maxSize;

	public int minSize;

	/// <summary>
	/// Pixels taken off the rectangle's width and height before the text is fitted.
	/// </summary>
	public Vector2 margin;

	public TextAnchor textAlignment;

	public Font textFont;

	public Color textColor;

	public bool wordWrap;

	public ToyStyle()
	{
		maxSize = 20;
		minSize = 10;
		margin = new Vector2(10f, 10f);
		textAlignment = TextAnchor.MiddleCenter;
	}
}

[Serializable]
public class ToyTextureStyle
{
	public ScaleMode textureScaleMode;

	public ToyTextureStyle()
	{
		textureScaleMode = ScaleMode.StretchToFill;
	}
}

[Serializable]
public class GuiLibrary : MonoBehaviour
{
	public GuiLibrary()
	{
	}

	/// <summary>
	/// Arguments are percent of screen width and height; on 800x600, (20, 33, 60, 10) gives left
	/// 160, top 198, width 480, height 60.
	/// </summary>
	public static Rect CalculateRect(int x, int y, int w, int h)
	{
		float unitX = UnityBuiltins.parseFloat(Screen.width) / 100f;
		int left = UnityBuiltins.parseInt(unitX * x);
		float unitY = Screen.height / 100f;
		int top = UnityBuiltins.parseInt(unitY * y);
		int width = UnityBuiltins.parseInt(unitX * w);
		int height = UnityBuiltins.parseInt(unitY * h);
		return new Rect(left, top, width, height);
	}

	public static int CalculateWidth(int x)
	{
		float unitX = Screen.width / 100f;
		return UnityBuiltins.parseInt(unitX * x);
	}

	public static int CalculateHeight(int y)
	{
		float unitY = Screen.height / 100f;
		return UnityBuiltins.parseInt(unitY * y);
	}

	public static void ToyLabel(Rect percentRect, GUIContent content, ToyStyle style)
	{
		bool done = false;
		GUIStyle guiStyle = new GUIStyle("label");
		Rect rect = CalculateRect((int)percentRect.x, (int)percentRect.y, (int)percentRect.width, (int)percentRect.height);
		float maxHeight = rect.height - style.margin.y;
		float maxWidth = rect.width - style.margin.x;
		int maxSize = style.maxSize;
		// Starts one below minSize because the loop adds two before the first test; with minSize
		// 10 and maxSize 20 the sizes tried are 11, 13 and so on up to 21, which stops the loop
		// and settles on 19.
		guiStyle.fontSize = style.minSize - 1;
		guiStyle.alignment = style.textAlignment;
		guiStyle.font = style.textFont;
		guiStyle.onNormal.textColor = style.textColor;
		guiStyle.normal.textColor = style.textColor;
		guiStyle.active.textColor = style.textColor;
		guiStyle.wordWrap = style.wordWrap;
		while (true)
		{
			guiStyle.fontSize = guiStyle.fontSize + 1;
			guiStyle.fontSize = guiStyle.fontSize + 1;
			// Text that is too tall, too wide on one line, or above maxSize ends the loop; if size
			// 11 already fails, the result is 9, one below minSize.
			if (guiStyle.CalcHeight(content, maxWidth) >= maxHeight || (guiStyle.CalcSize(content).x >= maxWidth || guiStyle.fontSize > maxSize))
			{
				done = true;
				guiStyle.fontSize = guiStyle.fontSize - 1;
				guiStyle.fontSize = guiStyle.fontSize - 1;
			}
			if (done)
			{
				break;
			}
		}
		GUI.Label(rect, content, guiStyle);
	}

	public static bool ToyButton(Rect percentRect, GUIContent content, ToyStyle style)
	{
		bool done = false;
		GUIStyle guiStyle = new GUIStyle("button");
		Rect rect = CalculateRect((int)percentRect.x, (int)percentRect.y, (int)percentRect.width, (int)percentRect.height);
		float maxHeight = rect.height - style.margin.y;
		float maxWidth = rect.width - style.margin.x;
		int maxSize = style.maxSize;
		guiStyle.fontSize = style.minSize - 1;
		guiStyle.alignment = style.textAlignment;
		guiStyle.font = style.textFont;
		guiStyle.onNormal.textColor = style.textColor;
		guiStyle.normal.textColor = style.textColor;
		guiStyle.active.textColor = style.textColor;
		guiStyle.wordWrap = style.wordWrap;
		while (true)
		{
			guiStyle.fontSize = guiStyle.fontSize + 1;
			guiStyle.fontSize = guiStyle.fontSize + 1;
			if (guiStyle.CalcHeight(content, maxWidth) >= maxHeight || (guiStyle.CalcSize(content).x >= maxWidth || guiStyle.fontSize > maxSize))
			{
				done = true;
				guiStyle.fontSize = guiStyle.fontSize - 1;
				guiStyle.fontSize = guiStyle.fontSize - 1;
			}
			if (done)
			{
				break;
			}
		}
		// GUI.Button is true only on the pass where the click lands, so callers act on the return
		// value.
		return GUI.Button(rect, content, guiStyle);
	}

	public static void ToyTexture(Rect percentRect, GUIContent content, ToyTextureStyle style)
	{
		Rect rect = CalculateRect((int)percentRect.x, (int)percentRect.y, (int)percentRect.width, (int)percentRect.height);
		// The texture fills the pixel rectangle according to the style's scale mode; any text in
		// the content is not drawn.
		GUI.DrawTexture(rect, content.image, style.textureScaleMode);
	}
}
