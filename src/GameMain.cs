/*
 * Keeps one game-state object alive across scene loads, holding scores and a per-question state
 * array that Awake allocates and fills from PlayerPrefs. A static flag lets the first instance
 * survive while later copies untag and destroy themselves. Once a second, RecalculateLocked
 * reopens questions whose wrong-answer lock has run out and recounts solved questions into
 * pointsworld1, which the menu reads to unlock levels. SaveToPlayerPrefs writes the same keys that
 * LoadFromPlayerPrefs reads.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GameMain : MonoBehaviour
{
	public int minorVersion;

	public int majorVersion;

	public string gameName;

	public bool developmentVersion;

	public int levels;

	public int[] levelUnlockThreshold;

	public int questionLockTime;

	public int questionsPerLevel;

	public int gameWorlds;

	public int levelsPerWorld;

	[NonSerialized]
	public static bool created;

	public int points;

	public int hints;

	public int world1completed;

	public int world2completed;

	public int stars;

	public bool washighscore;

	public int menu;

	public int world;

	public int pointsworld1;

	public int pointsworld2;

	public int[] questionState;

	public GameMain()
	{
		levelsPerWorld = 20;
		menu = 1;
	}
	static GameMain()
	{
		created = false;
	}

	public void Awake()
	{
		if (!created)
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			created = true;
			UnityEngine.Debug.Log("GameMain.js: Created!");
			UnityEngine.Debug.Log("Hello! Follow us on twitter: https://twitter.com/BrisaniaMediaGames ;)");
		}
		else
		{
			UnityEngine.Debug.Log("GameMain.js: Duplicate Destroyed!");
			// It stays until the end of the frame; untagged, MainMenu's lookup finds the kept one.
			base.gameObject.tag = "Untagged";
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Must be allocated before LoadFromPlayerPrefs, which writes into every slot; with 10
		// levels of 40 questions it holds 400 states.
		questionState = new int[levels * questionsPerLevel];
		LoadFromPlayerPrefs();
	}

	public void Start()
	{
		InvokeRepeating("RecalculateLocked", 1f, 1f);
	}

	public void Update()
	{
	}

	/// <summary>
	/// Runs once a second from Start. A negative state holds the minute of the day of the wrong
	/// answer, counted from 1 at 00:00 so that it is never 0; 1 means solved, 0 means open.
	/// </summary>
	public void RecalculateLocked()
	{
		int index = 0;
		int world2Points = 0;
		int solved = 0;
		while (index < questionsPerLevel * levels)
		{
			if (questionState[index] < 0)
			{
				DateTime dateTime = DateTime.Now;
				int minutesNow = 60 * dateTime.Hour + dateTime.Minute + 1;
				// Example: lock time 15, stamp -601 (10:00), now 10:05 gives 15 - (606 - 601) = 10
				// minutes left.
				int minutesLeft = questionLockTime - (minutesNow - Mathf.Abs(questionState[index]));
				// Below 1 means the lock has run out; above questionLockTime means the clock
				// passed midnight after the stamp, e.g. stamp -1430 (23:49) and now 00:05 gives 15
				// - (6 - 1430) = 1439, so the question reopens.
				if (minutesLeft < 1 || minutesLeft > questionLockTime)
				{
					questionState[index] = 0;
				}
			}
			if (questionState[index] == 1)
			{
				solved = solved + 1;
			}
			index++;
		}
		// The count covers state 1 in every slot of the array, across all levels.
		pointsworld1 = solved;
		pointsworld2 = world2Points;
	}

	public void SaveToPlayerPrefs()
	{
		PlayerPrefs.SetInt("points", points);
		PlayerPrefs.SetInt("hints", hints);
		PlayerPrefs.SetInt("world1completed", world1completed);
		PlayerPrefs.SetInt("world2completed", world2completed);
		for (int i = 0; i < levels * questionsPerLevel; i++)
		{
			// Keys are the prefix plus the index, such as "questionState5", matching
			// LoadFromPlayerPrefs.
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("questionState", i), questionState[i]);
		}
		PlayerPrefs.Save();
	}

	public void LoadFromPlayerPrefs()
	{
		points = PlayerPrefs.GetInt("points");
		hints = PlayerPrefs.GetInt("hints");
		world1completed = PlayerPrefs.GetInt("world1completed");
		world2completed = PlayerPrefs.GetInt("world2completed");
		for (int i = 0; i < levels * questionsPerLevel; i++)
		{
			// Keys not yet stored read as 0, so a fresh install or a reset starts with every
			// question open.
			questionState[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("questionState", i));
		}
	}
}
