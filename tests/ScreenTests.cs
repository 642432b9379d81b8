/*
 * Plays the registered scenes through Player.Do, as typed commands, and checks what the last frame
 * drew and what was written to the console. Each test starts the player afresh with no saved
 * progress.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's own scenes through the stand-in's typed input, as a player would.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Console output goes here from Start on, so that OpenURL and ad banner lines can be matched.
	/// </summary>
	private StringWriter output = new StringWriter();

	static ScreenTests()
	{
		// Registers the scenes once for all tests; without this, LoadLevel by name finds no index.
		Program.Scenes();
	}

	[Fact]
	public void MainMenuShowsTitleScoreAndButtonsOpensTheStoreAndBackQuits()
	{
		Start("MainMenu");
		Assert.All(new string[] { "Song Quiz", "Total score: 0", "Play", "Options" }, text => Assert.NotNull(Find(text)));
		Tap("More games");
		Assert.Contains("OpenURL: market://search?q=", output.ToString());
		Player.Do("escape");
		Assert.False(Player.running);
	}

	[Fact]
	public void LevelListShowsOpenAndLockedLevelsScrollsAndLoadsALevel()
	{
		Start("MainMenu");
		Tap("Play");
		// Level 2's threshold is 2 * 1 = 2 points, and the player has 0, so 2 more are needed.
		Assert.All(new string[] { "Level: 1 - 0/5", "Level: 2 - 2 more to unlock", "Level: 3 - LOCKED!" }, text => Assert.NotNull(Find(text)));
		Assert.Null(Find("Level: 9 - LOCKED!"));
		// Level 9 starts outside the scroll view, so it is not recorded until the drag scrolls it
		// in.
		Player.Do("drag 100");
		Assert.NotNull(Find("Level: 9 - LOCKED!"));
		Player.Do("escape");
		Tap("Play");
		// Scrolls back so that level 1 lies inside the view again and can take the tap.
		Player.Do("drag -100");
		Tap("Level: 1 - 0/5");
		Assert.Equal(1, Application.loadedLevel);
		Player.Do("escape");
		Player.Do("escape");
		Assert.NotNull(Find("Play"));
	}

	[Fact]
	public void OptionsResetTheGameShowHelpAndCreditsAndRateTheApp()
	{
		GameMain game = Start("MainMenu");
		game.points = 3;
		game.SaveToPlayerPrefs();
		Tap("Options");
		Tap("Reset Game");
		Assert.Equal(0, game.points);
		Assert.Equal(0, PlayerPrefs.GetInt("points"));
		foreach (string screen in new string[] { "Help", "Credits" })
		{
			Tap(screen);
			Assert.Null(Find("Reset Game"));
			Assert.Contains(Player.screen, drawn => drawn.text.Contains("\n"));
			Player.Do("escape");
			Assert.NotNull(Find("Reset Game"));
		}
		Tap("Rate this App");
		Assert.Contains("OpenURL: market://details?id=", output.ToString());
	}

	[Fact]
	public void PlayingALevelScoresLocksAndReturnsToTheLevelList()
	{
		GameMain game = Start("MainMenu");
		Tap("Play");
		Tap("Level: 1 - 0/5");
		Assert.All(new string[] { "Level: 1", "Total: 0", "0 / 5" }, text => Assert.NotNull(Find(text)));
		Tap("Neon Rain");
		Drawn[] pictures = Player.screen.Where(drawn => drawn.kind == "Button").ToArray();
		Assert.Equal(4, pictures.Length);
		// correctPos counts from 1 among the four picture buttons.
		string right = pictures[QuizLevel.correctPos - 1].text;
		Tap(right);
		Assert.NotNull(Find("Perfect!"));
		Assert.Equal(right, Player.screen.Single(drawn => drawn.kind == "Texture").text);
		Assert.Equal(new int[] { 1, 1, 1 }, new int[] { game.points, game.questionState[0], PlayerPrefs.GetInt("questionState0") });
		Tap("Continue");
		Assert.NotNull(Find("Paper Hearts Tonight"));
		pictures = Player.screen.Where(drawn => drawn.kind == "Button").ToArray();
		// correctPos % 4 is the button after the right one, wrapping from the fourth to the first,
		// so this is always a wrong answer.
		Tap(pictures[QuizLevel.correctPos % 4].text);
		Assert.NotNull(Find("Wrong!"));
		// A wrong answer stores minus the minute-of-day stamp, which lies in -1440..-1.
		Assert.InRange(game.questionState[1], -1440, -1);
		Assert.Equal(game.questionState[1], PlayerPrefs.GetInt("questionState1"));
		Player.Do("escape");
		Assert.NotNull(Find("8"));
		// The regex accepts a wait of either 14 or 15 minutes.
		Assert.Contains(Player.screen, drawn => Regex.IsMatch(drawn.text, "^Paper Hearts Tonight - wait 1[45] min.$"));
		GameObject kept = game.gameObject;
		Player.Do("escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("Level: 1 - 1/5"));
		// One point against level 2's threshold of 2 leaves 1 more.
		Assert.NotNull(Find("Level: 2 - 1 more to unlock"));
		Assert.Same(kept, GameObject.FindGameObjectWithTag("GameController"));
		// The kept object is not rebuilt when the main menu loads again, so the banner line is
		// written only once.
		Assert.Single(Regex.Matches(output.ToString(), "Ad banner: publisher YOUR_ADMOB_PUBLISHER_ID"));
	}

	[Fact]
	public void GuiTestScreenDrawsStageButtonsAndStarsAndQuits()
	{
		Start("GuiTest");
		Assert.All(new string[] { "Stage: 21", "ToyGuiLib 0.99", "16", "stargrey" }, text => Assert.NotNull(Find(text)));
		Tap("QUIT");
		Assert.False(Player.running);
	}

	/// <summary>
	/// A fresh start with no saved progress; returns the kept GameMain where the scene has one.
	/// </summary>
	private GameMain Start(string scene)
	{
		GameMain.created = false;
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Player.Start(scene);
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		// Scenes without a GameController, such as GuiTest, return null.
		return controller != null ? (GameMain)controller.GetComponent(typeof(GameMain)) : null;
	}

	private static Drawn Find(string text)
	{
		return Player.screen.Find(drawn => drawn.text == text);
	}

	private static void Tap(string text)
	{
		Rect rect = Find(text).rect;
		// Taps the centre of the control, cut to whole numbers; Find returns null when nothing on
		// the last frame has that exact text, and reading its rect then fails.
		Player.Do("tap " + (int)(rect.x + rect.width / 2f) + " " + (int)(rect.y + rect.height / 2f));
	}
}
