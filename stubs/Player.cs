// Plain stand-in for the Unity player: it loads the scenes that the start registers, runs the
// behaviours' Awake, Start, Update, coroutines, invokes and OnGUI frame by frame, and takes typed
// input in place of a touch screen.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>
		/// Game time that one frame advances, in seconds.
		/// </summary>
		internal const float step = 0.1f;

		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();

		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<MonoBehaviour> awaiting = new List<MonoBehaviour>();

		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static readonly List<Invoke> invokes = new List<Invoke>();

		internal static double time;

		internal static int? next;

		internal static bool quit;

		/// <summary>
		/// What the last frame drew, in draw order.
		/// </summary>
		public static readonly List<Drawn> screen = new List<Drawn>();

		public const string commands = "Commands, one a line: tap X Y | drag DY | escape | wait SECONDS\n";

		public static bool running
		{
			get { return !quit; }
		}

		/// <summary>
		/// Registers the next scene; its index is its place in the order of registration.
		/// </summary>
		public static void Scene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>
		/// Starts the player afresh on the named scene and runs half a second.
		/// </summary>
		public static void Start(string sceneName)
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			quit = false;
			Application.LoadLevel(sceneName);
			Load();
			Run(0.5f);
		}

		/// <summary>
		/// Runs one typed command's frames and half a second more, and returns the screen (nothing
		/// once the game has quit), or the list of commands for one it does not know.
		/// </summary>
		public static string Do(string command)
		{
			string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words[0])
				{
					case "tap":
						Vector2 point = new Vector2(Number(words[1]), Number(words[2]));
						Frame(Touching(TouchPhase.Began, 0f));
						Frame(() => { Touching(TouchPhase.Ended, 0f)(); GUI.tap = point; });
						break;
					case "drag":
						Frame(Touching(TouchPhase.Began, 0f));
						Frame(Touching(TouchPhase.Moved, Number(words[1])));
						Frame(Touching(TouchPhase.Ended, 0f));
						break;
					case "escape":
						Frame(() => Input.escape = true);
						break;
					case "wait":
						Run(Number(words[1]));
						break;
					default:
						return commands;
				}
			}
			catch (Exception error) when (error is FormatException || error is IndexOutOfRangeException)
			{
				return commands;
			}
			Run(0.5f);
			return running ? Shown() : "";
		}

		/// <summary>
		/// The console loop: the scene named by the first argument (MainMenu when there is none),
		/// then a command a line until the end of input or Application.Quit.
		/// </summary>
		public static void Run(string[] args)
		{
			Start(args.Length > 0 ? args[0] : "MainMenu");
			Console.Write(Shown() + commands);
			string line;
			while (running && (line = Console.ReadLine()) != null)
			{
				Console.Write(Do(line));
			}
		}

		private static string Shown()
		{
			return string.Concat(screen.Select(drawn => drawn + "\n"));
		}

		private static float Number(string word)
		{
			return float.Parse(word, CultureInfo.InvariantCulture);
		}

		private static Action Touching(TouchPhase phase, float deltaY)
		{
			return () => Input.current = new Touch[] { new Touch { phase = phase, deltaPosition = new Vector2(0f, deltaY) } };
		}

		private static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / step) && running; frame++)
			{
				Frame(null);
			}
		}

		/// <summary>
		/// Start before a behaviour's first Update, then Update, the coroutines and invokes that are
		/// due, and OnGUI; a scene asked for loads at the end.
		/// </summary>
		private static void Frame(Action input)
		{
			if (input != null)
			{
				input();
			}
			List<MonoBehaviour> behaviours = objects.SelectMany(found => found.components).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.Where(coroutine => coroutine.due <= time + 1e-6).ToList())
			{
				if (!coroutine.owner.gameObject.destroyed)
				{
					coroutine.Step();
				}
			}
			foreach (Invoke invoke in invokes.Where(invoke => invoke.due <= time + 1e-6).ToList())
			{
				invoke.due += invoke.rate;
				Call(invoke.owner, invoke.methodName);
			}
			screen.Clear();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "OnGUI");
			}
			time += step;
			Input.current = new Touch[0];
			Input.escape = false;
			Input.reset = false;
			GUI.tap = null;
			objects.RemoveAll(found => found.destroyed);
			if (next != null)
			{
				Load();
			}
		}

		/// <summary>
		/// Every object but those kept goes; the scene's build makes its objects and sets their
		/// fields, then each new behaviour gets Awake.
		/// </summary>
		private static void Load()
		{
			foreach (GameObject found in objects.Where(found => !found.kept).ToList())
			{
				Object.Destroy(found);
			}
			objects.RemoveAll(found => found.destroyed);
			Application.loadedLevel = next.Value;
			next = null;
			awaiting.Clear();
			scenes[Application.loadedLevel].Value();
			foreach (MonoBehaviour behaviour in awaiting.ToList())
			{
				Call(behaviour, "Awake");
			}
		}

		/// <summary>
		/// Finds the method by name, as Unity does; a destroyed object gets no calls.
		/// </summary>
		private static void Call(MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (method != null && !behaviour.gameObject.destroyed)
			{
				method.Invoke(behaviour, null);
			}
		}
	}
}
