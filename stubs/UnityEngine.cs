// Plain stand-in for the Unity engine: only the members that src/ calls, written from those calls,
// so that the scripts really run. Player.cs runs the scenes and frames; Gui.cs holds the GUI and input.

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool kept;

		internal bool destroyed;

		/// <summary>
		/// Keeps the object when the next scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			target.kept = true;
		}

		/// <summary>
		/// The object gets no more calls at once, and is taken out at the end of the frame, as Unity does.
		/// </summary>
		public static void Destroy(Object target)
		{
			target.destroyed = true;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
		}

		/// <summary>
		/// Public fields of a [Serializable] class type get a new instance, as Unity's serializer
		/// gives them; Awake is called once the scene that adds the component is built.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (field.GetValue(component) == null && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
				{
					field.SetValue(component, Activator.CreateInstance(type));
				}
			}
			components.Add(component);
			Player.awaiting.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// Unity names no order when several objects have the tag; here the newest is found.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.FindLast(found => found.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now, the rest as its waits end.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.invokes.Add(new Invoke { owner = this, methodName = methodName, due = Player.time + time, rate = repeatRate });
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;

		internal IEnumerator routine;

		internal double due;

		internal void Step()
		{
			Player.coroutines.Remove(this);
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				due = Player.time + (wait != null ? wait.seconds : Player.step);
				Player.coroutines.Add(this);
			}
		}
	}

	internal class Invoke
	{
		internal MonoBehaviour owner;

		internal string methodName;

		internal double due;

		internal float rate;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The scene loads at the end of the current frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Player.next = index;
		}

		public static void LoadLevel(string name)
		{
			Player.next = Player.scenes.FindIndex(scene => scene.Key == name);
		}

		public static void Quit()
		{
			Player.quit = true;
		}

		/// <summary>
		/// No store or browser here: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	/// <summary>
	/// Keys live in memory; Save writes them all to a plain text file in the working directory,
	/// which is read back at the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		private static readonly Dictionary<string, int> values = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public struct Vector2
	{
		public static readonly Vector2 zero = new Vector2(0f, 0f);

		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return x + "," + y + " " + width + "x" + height;
		}
	}

	public struct Color
	{
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public enum ScaleMode
	{
		StretchToFill
	}
}
