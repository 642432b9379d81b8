/*
 * Draws a menu whose current screen is an integer: 1 main, 2 level list, 3 options, 4 credits, 5
 * help. Start takes the starting screen and world from the GameMain component on the object tagged
 * GameController. Every screen reads scores, level counts and question states from that same
 * component. Update turns touch drags into scrolling of the level list and blocks taps while
 * dragging. OnGUI draws the active screen and handles Escape, which goes back from help or credits
 * to options, from options or the level list to the main screen, and quits from there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MainMenu : MonoBehaviour
{
	public ToyStyle labelStyle;

	public ToyStyle menuButtonStyle;

	public ToyStyle menuButtonRateMeStyle;

	public ToyStyle levelsButtonStyle;

	public ToyStyle levelsInactiveButtonStyle;

	public ToyStyle labelScoreStyle;

	public ToyStyle labelCreditsStyle;

	private int menu;

	private int world;

	private Vector2 scrollPosition;

	private GameObject G;

	/// <summary>
	/// Cleared while a touch drags the list, so a drag that ends over a level button does not open
	/// that level; Wait sets it again 0.2 s after the touch ends.
	/// </summary>
	private bool canTap;

	/// <summary>
	/// Cleared when Escape changes screen. OnGUI runs several times a frame, and without this the
	/// new screen would see the same key release again, e.g. going from options to main and then
	/// quitting.
	/// </summary>
	private bool canEscape;

	public MainMenu()
	{
		scrollPosition = Vector2.zero;
		canTap = true;
		canEscape = true;
	}

	public void Start()
	{
		G = GameObject.FindGameObjectWithTag("GameController");
		// Taking menu and world from GameMain lets the menu reopen on the screen stored there when
		// this scene loads.
		menu = ((GameMain)G.GetComponent(typeof(GameMain))).menu;
		world = ((GameMain)G.GetComponent(typeof(GameMain))).world;
		Input.ResetInputAxes();
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.2f);
		// Resetting input after the delay drops any input left from the released touch before taps
		// count again.
		Input.ResetInputAxes();
		canTap = true;
	}

	public IEnumerator WaitEscape()
	{
		yield return new WaitForSeconds(0.3f);
		Input.ResetInputAxes();
		canEscape = true;
	}

	public void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				canTap = true;
			}
			if (touch.phase == TouchPhase.Moved)
			{
				// Dragging adds three times the finger's vertical movement to the scroll offset
				// each frame.
				scrollPosition.y = scrollPosition.y + 3f * touch.deltaPosition.y;
				canTap = false;
			}
			if (touch.phase == TouchPhase.Canceled)
			{
				Input.ResetInputAxes();
				StartCoroutine_Auto(this.Wait());
			}
			if (touch.phase == TouchPhase.Ended)
			{
				Input.ResetInputAxes();
				StartCoroutine_Auto(this.Wait());
			}
		}
	}

	public void OnGUI()
	{
		if (menu == 1)
		{
			GuiLibrary.ToyLabel(new Rect(1f, 1f, 98f, 10f), new GUIContent(((GameMain)G.GetComponent(typeof(GameMain))).gameName), labelStyle);
			if (GuiLibrary.ToyButton(new Rect(20f, 33f, 60f, 10f), new GUIContent("Play"), menuButtonStyle))
			{
				world = 0;
				menu = 2;
			}
			if (GuiLibrary.ToyButton(new Rect(20f, 44f, 60f, 10f), new GUIContent("Options"), menuButtonStyle))
			{
				menu = 3;
			}
			if (GuiLibrary.ToyButton(new Rect(20f, 64f, 60f, 10f), new GUIContent("More games"), menuButtonRateMeStyle))
			{
				Application.OpenURL("market://search?q=pub:Brisania+Media+Ltd.");
			}
			GuiLibrary.ToyLabel(new Rect(1f, 15f, 98f, 15f), new GUIContent(RuntimeServices.op_Addition("Total score: ", ((GameMain)G.GetComponent(typeof(GameMain))).points)), labelStyle);
			// On the main screen Escape quits directly, without clearing canEscape.
			if (Input.GetKeyUp(KeyCode.Escape) && canEscape)
			{
				Input.ResetInputAxes();
				Application.Quit();
			}
		}
		if (menu == 2)
		{
			int worldPoints = 0;
			GuiLibrary.ToyLabel(new Rect(33f, 1f, 32f, 9f), new GUIContent(RuntimeServices.op_Addition("Total: ", ((GameMain)G.GetComponent(typeof(GameMain))).points)), labelScoreStyle);
			// Only world 0 takes a score; for any other world, worldPoints stays 0.
			if (world == 0)
			{
				worldPoints = ((GameMain)G.GetComponent(typeof(GameMain))).pointsworld1;
			}
			Rect viewRect = GuiLibrary.CalculateRect(1, 15, 98, 75);
			// Each row takes 12% of screen height (10 for the button, 2 for the gap), less 1 after
			// the last; 20 levels give 239%, about 2.4 screens of scrolling.
			int contentHeight = ((GameMain)G.GetComponent(typeof(GameMain))).levelsPerWorld * 12 - 1;
			Rect contentRect = GuiLibrary.CalculateRect(0, 0, 90, contentHeight);
			scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, contentRect);
			int level = 0;
			int row = 0;
			int question = 0;
			int state = 0;
			int solved = 0;
			// Levels are numbered across worlds, so world 1 with 20 per world starts at level 20;
			// row counts from 0 within the world and indexes levelUnlockThreshold.
			int firstLevel = ((GameMain)G.GetComponent(typeof(GameMain))).levelsPerWorld * world;
			bool nextLockedShown = false;
			level = firstLevel;
			while (level < firstLevel + ((GameMain)G.GetComponent(typeof(GameMain))).levelsPerWorld)
			{
				// Example: a threshold of 30 and 22 points gives "Level: 3 - 8 more to unlock" on
				// the first locked row (row 2); nextLockedShown makes later locked rows read
				// "LOCKED!".
				if (worldPoints < ((GameMain)G.GetComponent(typeof(GameMain))).levelUnlockThreshold[row])
				{
					if (!nextLockedShown)
					{
						if (GuiLibrary.ToyButton(new Rect(4f, row * 12, 86f, 10f), new GUIContent(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level: ", row + 1), " - "), ((GameMain)G.GetComponent(typeof(GameMain))).levelUnlockThreshold[row] - worldPoints), " more to unlock")), levelsInactiveButtonStyle))
						{
						}
						nextLockedShown = true;
					}
					else if (GuiLibrary.ToyButton(new Rect(4f, row * 12, 86f, 10f), new GUIContent(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level: ", row + 1), " - LOCKED!")), levelsInactiveButtonStyle))
					{
					}
				}
				else
				{
					// Each level owns a run of questionsPerLevel slots, e.g. 40 per level puts
					// level 2 at slots 80 to 119; a state of 1 counts as solved.
					int firstQuestion = ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel * level;
					question = 0;
					while (question < ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel)
					{
						state = ((GameMain)G.GetComponent(typeof(GameMain))).questionState[firstQuestion + question];
						if (state == 1)
						{
							solved = solved + 1;
						}
						question = question + 1;
					}
					// The button is drawn whatever canTap is, but a press loads a scene only while
					// canTap holds; the scene index is level + 1, so level 0 opens scene 1.
					if (GuiLibrary.ToyButton(new Rect(4f, row * 12, 86f, 10f), new GUIContent(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level: ", row + 1), " - "), solved), "/"), ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel), String.Empty)), levelsButtonStyle) && canTap)
					{
						Application.LoadLevel(level + 1);
					}
				}
				row = row + 1;
				// solved accumulates per row and must be reset before the next row is counted.
				solved = 0;
				level = level + 1;
			}
			GUI.EndScrollView();
			if (Input.GetKeyUp(KeyCode.Escape) && canEscape)
			{
				Input.ResetInputAxes();
				canEscape = false;
				menu = 1;
				StartCoroutine_Auto(this.WaitEscape());
			}
		}
		if (menu == 3)
		{
			GuiLibrary.ToyLabel(new Rect(1f, 1f, 98f, 10f), new GUIContent(((GameMain)G.GetComponent(typeof(GameMain))).gameName), labelStyle);
			if (GuiLibrary.ToyButton(new Rect(20f, 20f, 60f, 10f), new GUIContent("Reset Game"), menuButtonStyle))
			{
				// After every stored key is deleted, reloading makes GameMain read 0 for points,
				// hints and every question, since missing keys read as 0.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();
				((GameMain)G.GetComponent(typeof(GameMain))).LoadFromPlayerPrefs();
			}
			if (GuiLibrary.ToyButton(new Rect(20f, 35f, 60f, 10f), new GUIContent("Help"), menuButtonStyle))
			{
				menu = 5;
			}
			if (GuiLibrary.ToyButton(new Rect(20f, 50f, 60f, 10f), new GUIContent("Credits"), menuButtonStyle))
			{
				menu = 4;
			}
			if (GuiLibrary.ToyButton(new Rect(20f, 65f, 60f, 10f), new GUIContent("Rate this App"), menuButtonRateMeStyle))
			{
				Application.OpenURL("market://details?id=com.BrisaniaMediaLtd.eightiesquizpro");
			}
			if (Input.GetKeyUp(KeyCode.Escape) && canEscape)
			{
				Input.ResetInputAxes();
				canEscape = false;
				menu = 1;
				StartCoroutine_Auto(this.WaitEscape());
			}
		}
		if (menu == 4)
		{
			GuiLibrary.ToyLabel(new Rect(1f, 1f, 98f, 10f), new GUIContent(((GameMain)G.GetComponent(typeof(GameMain))).gameName), labelStyle);
			GuiLibrary.ToyLabel(new Rect(1f, 20f, 98f, 60f), new GUIContent("Game by: ValtaLia\n\nImages: Wikipedia\n\nBackground image: sxc.hu\n\nGreetingz to Sample Crew"), labelCreditsStyle);
			if (Input.GetKeyUp(KeyCode.Escape) && canEscape)
			{
				Input.ResetInputAxes();
				canEscape = false;
				menu = 3;
				StartCoroutine_Auto(this.WaitEscape());
			}
		}
		if (menu == 5)
		{
			GuiLibrary.ToyLabel(new Rect(1f, 1f, 98f, 10f), new GUIContent(((GameMain)G.GetComponent(typeof(GameMain))).gameName), labelStyle);
			GuiLibrary.ToyLabel(new Rect(1f, 20f, 98f, 65f), new GUIContent("All songs are divided into levels.\n\nEach level contains 40 titles of songs.\n\nThe goal is to find artist/performer of song\nfrom four available options.\n\nEach correct answer gives you 1 point.\n\nPoints are needed to unlock next levels.\n\nWrong answer blocks question for 15 min.,\nyou can try again after that time.\n\nHave fun!\n\nWARNING:\nAll songs are form tops of \n80-89 UK and USA charts.\nYou might don't recognize it."), labelCreditsStyle);
			if (Input.GetKeyUp(KeyCode.Escape) && canEscape)
			{
				Input.ResetInputAxes();
				canEscape = false;
				menu = 3;
				StartCoroutine_Auto(this.WaitEscape());
			}
		}
	}
}
