// The start: does the engine's part, building each scene's objects with their inspector values,
// then hands over to the stand-in player. Art is blank placeholders named after what they show.

using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every level uses this table: a made-up song title and its artist.
	/// </summary>
	private static readonly string[,] songs = {
		{ "Neon Rain", "Velvet Static" },
		{ "Paper Hearts Tonight", "Harbor Lights" },
		{ "Running on Radio", "Major Echo" },
		{ "Summer in Chrome", "The Quiet Engines" },
		{ "Midnight Arcade", "Lola Sunday" }
	};

	/// <summary>
	/// Wrong answers: artists that sing none of the songs.
	/// </summary>
	private static readonly string[] fakeArtists = { "Glass Parade", "Nightline", "Copper Moon", "Dana Reyes", "The Driftwoods", "Kite Theory" };

	public static void Main(string[] args)
	{
		Scenes();
		Player.Run(args);
	}

	/// <summary>
	/// Scene 0 is MainMenu, 1 to 20 the levels, 21 the GUI library's test screen.
	/// </summary>
	public static void Scenes()
	{
		Player.Scene("MainMenu", MainMenuScene);
		for (int level = 1; level <= 20; level++)
		{
			Player.Scene("Level" + level, LevelScene);
		}
		Player.Scene("GuiTest", GuiTestScene);
	}

	private static void MainMenuScene()
	{
		GameObject game = new GameObject("GameMain");
		game.tag = "GameController";
		GameMain gameMain = game.AddComponent<GameMain>();
		gameMain.gameName = "Song Quiz";
		gameMain.levels = 20;
		gameMain.questionsPerLevel = songs.GetLength(0);
		gameMain.questionLockTime = 15;
		gameMain.levelUnlockThreshold = new int[gameMain.levels];
		for (int level = 0; level < gameMain.levels; level++)
		{
			gameMain.levelUnlockThreshold[level] = 2 * level;
		}
		game.AddComponent<AdmobBanner>();
		new GameObject("MainMenu").AddComponent<MainMenu>();
	}

	private static void LevelScene()
	{
		QuizLevel quizLevel = new GameObject("QuizLevel").AddComponent<QuizLevel>();
		quizLevel.quizController.quizQuestions = songs.GetLength(0);
		quizLevel.quizQuestions = new QuizQuestion[songs.GetLength(0)];
		for (int question = 0; question < songs.GetLength(0); question++)
		{
			quizLevel.quizQuestions[question] = new QuizQuestion { text = songs[question, 0], picture = new Texture(songs[question, 1]) };
		}
		quizLevel.fakeQuizAnswerPicture = Array.ConvertAll(fakeArtists, artist => new FakeQuizAnswerPicture { picture = new Texture(artist) });
	}

	private static void GuiTestScene()
	{
		GuiTestSript guiTest = new GameObject("GuiTest").AddComponent<GuiTestSript>();
		guiTest.tex = new Texture("tex");
		guiTest.star = new Texture("star");
		guiTest.stargrey = new Texture("stargrey");
	}
}
