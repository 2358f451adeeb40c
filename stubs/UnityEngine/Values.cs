// A plain stand-in for the Unity engine, which cannot run here: its values, GUI, input, screen,
// time, random numbers, scene loading and saved prefs, with the members the game's scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return $"({x:0.00}, {y:0.00})";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return $"({x:0.00}, {y:0.00}, {z:0.00})";
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Screen
	{
		public static int width = 960, height = 540;
	}

	public static class Time
	{
		public static float timeScale = 1, time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>
	/// Holds for the one frame for which the start or a test sets it. A touch on the frame after
	/// another is the same finger resting.
	/// </summary>
	public static class Input
	{
		public static int touchCount;
		public static bool anyKeyDown;
		internal static bool held;

		public static Touch GetTouch(int index)
		{
			return new Touch { phase = held ? TouchPhase.Stationary : TouchPhase.Began };
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene is switched at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.nextScene = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	/// <summary>
	/// Records what each OnGUI draws; a button is pressed in the frame in which Engine.click names it.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color contentColor;
		public static List<string> drawn = new List<string>();

		public static void Label(Rect position, string text)
		{
			drawn.Add($"label \"{text}\" {position} font {skin.label.fontSize}");
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add($"button \"{text}\" {position} font {skin.button.fontSize}");
			return text == Engine.click;
		}
	}

	/// <summary>
	/// Keeps its ints in a small file in the working folder, so they outlast the program.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints()
		{
			if (ints == null)
				ints = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
			return ints;
		}

		public static int GetInt(string key)
		{
			int value;
			Ints().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Ints()[key] = value;
			File.WriteAllLines(file, ints.Select(kv => kv.Key + "=" + kv.Value));
		}

		public static void DeleteAll()
		{
			Ints().Clear();
			File.Delete(file);
		}
	}
}
