using System;
using UnityEngine;
using Xunit;

// The engine stand-in and GameMain keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void CalculateRectTakesScreenPercentages()
	{
		// On the 800x480 screen: 10% of 800 is 80, 50% of 480 is 240, 20% of 800 is 160 and 10% of
		// 480 is 48.
		Rect rect = GuiLibrary.CalculateRect(10, 50, 20, 10);
		Assert.Equal(new float[] { 80f, 240f, 160f, 48f }, new float[] { rect.x, rect.y, rect.width, rect.height });
	}

	[Fact]
	public void ToyLabelGivesALongerTextASmallerFontAndNeverMoreThanMaxSize()
	{
		ToyStyle style = new ToyStyle();
		GuiLibrary.ToyLabel(new Rect(0f, 0f, 30f, 20f), new GUIContent("Hi"), style);
		GuiLibrary.ToyLabel(new Rect(0f, 0f, 30f, 20f), new GUIContent("A much longer line of text"), style);
		// Player.screen is not cleared between these two calls, so its last two entries are the
		// two labels' draws, in call order.
		int shortText = Player.screen[Player.screen.Count - 2].fontSize;
		Assert.InRange(shortText, style.minSize, style.maxSize);
		Assert.InRange(Player.screen[Player.screen.Count - 1].fontSize, style.minSize, shortText - 1);
	}

	[Fact]
	public void ASecondGameMainDestroysItselfAndProgressLoadsBack()
	{
		// Clearing the static flag and the saved keys makes the first Awake act as the game's
		// first start.
		GameMain.created = false;
		PlayerPrefs.DeleteAll();
		GameMain first = NewGameMain("Kept");
		first.Awake();
		Assert.Equal(0, first.points);
		// Two levels of three questions give six states.
		Assert.Equal(new int[6], first.questionState);
		first.points = 7;
		first.questionState[4] = 1;
		first.questionState[5] = -600;
		first.SaveToPlayerPrefs();
		GameMain second = NewGameMain("Duplicate");
		second.Awake();
		Assert.Null(GameObject.FindGameObjectWithTag("Duplicate"));
		Assert.Same(first.gameObject, GameObject.FindGameObjectWithTag("Kept"));
		Assert.Equal(7, second.points);
		Assert.Equal(first.questionState, second.questionState);
	}

	/// <summary>
	/// Stamps are minutes of the day counted from 1, taken modulo a day so that they hold at any time.
	/// </summary>
	[Fact]
	public void RecalculateLockedClearsLocksOutsideTheLockTimeAndCountsSolved()
	{
		GameMain game = NewGameMain("Untagged");
		game.questionLockTime = 15;
		int now = 60 * DateTime.Now.Hour + DateTime.Now.Minute + 1;
		int older = (now + 1440 - 20) % 1440;
		int later = (now + 5) % 1440;
		// older lies 20 minutes back, beyond the 15-minute lock, so it clears; later lies 5
		// minutes ahead, which is also outside the window, so it clears too; now stays.
		game.questionState = new int[] { -older, -now, -later, 1, 1, 0 };
		game.RecalculateLocked();
		Assert.Equal(new int[] { 0, -now, 0, 1, 1, 0 }, game.questionState);
		Assert.Equal(2, game.pointsworld1);
	}

	private static GameMain NewGameMain(string tag)
	{
		GameObject gameObject = new GameObject("GameMain");
		gameObject.tag = tag;
		GameMain game = gameObject.AddComponent<GameMain>();
		// Two levels of three questions give questionState six entries.
		game.levels = 2;
		game.questionsPerLevel = 3;
		return game;
	}
}
