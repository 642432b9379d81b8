/*
 * Draws a sample screen with the GuiLibrary helpers on each GUI pass: the loaded scene index, the
 * current time, text and image buttons, textures, a composite score tile and a button that quits
 * the application.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GuiTestSript : MonoBehaviour
{
	private GUIStyle buttonStyle;

	public ToyStyle labelStyle;

	public ToyTextureStyle starStyle;

	public Texture tex;

	public Texture star;

	public Texture stargrey;

	public GuiTestSript()
	{
	}

	public void OnGUI()
	{
		GuiLibrary.ToyLabel(new Rect(1f, 1f, 20f, 10f), new GUIContent(RuntimeServices.op_Addition("Stage: ", Application.loadedLevel)), labelStyle);
		GuiLibrary.ToyLabel(new Rect(79f, 1f, 20f, 10f), new GUIContent(DateTime.Now.ToString()), labelStyle);
		GuiLibrary.ToyButton(new Rect(20f, 20f, 20f, 10f), new GUIContent("ToyGuiLib 0.99"), labelStyle);
		GuiLibrary.ToyButton(new Rect(40f, 40f, 20f, 20f), new GUIContent(this.tex), labelStyle);
		GuiLibrary.ToyTexture(new Rect(60f, 60f, 20f, 20f), new GUIContent(this.tex), starStyle);
		GuiLibrary.ToyTexture(new Rect(20f, 60f, 3f, 3f), new GUIContent(this.star), starStyle);
		int left = 20;
		int top = 80;
		// A blank button forms the tile's background. The label and three 6%-wide stars are offset
		// from the same left and top, so the group moves together. The third star is grey.
		GuiLibrary.ToyButton(new Rect(left, top, 20f, 15f), new GUIContent(string.Empty), labelStyle);
		GuiLibrary.ToyLabel(new Rect(left + 1, top + 1, 18f, 10f), new GUIContent("16"), labelStyle);
		GuiLibrary.ToyTexture(new Rect(left + 1, top + 10, 6f, 4f), new GUIContent(this.star), starStyle);
		GuiLibrary.ToyTexture(new Rect(left + 1 + 6, top + 10, 6f, 4f), new GUIContent(this.star), starStyle);
		GuiLibrary.ToyTexture(new Rect(left + 1 + 6 + 6, top + 10, 6f, 4f), new GUIContent(this.stargrey), starStyle);
		if (GuiLibrary.ToyButton(new Rect(50f, 85f, 20f, 10f), new GUIContent("QUIT"), labelStyle))
		{
			Application.Quit();
		}
	}
}
