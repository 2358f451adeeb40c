// A plain stand-in for the Unity engine, which cannot run here: its objects, components and the
// frame loop (Start, FixedUpdate, simple 2D physics, Update, OnGUI, visibility, scene loading), with
// the members the game's scripts call and the few that the start and the tests use to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a prefab into the live scene, with fresh copies of its components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag, activeSelf = prefab.activeSelf };
			foreach (var c in prefab.components.Where(c => !(c is Transform)))
				clone.components.Add(c.CloneFor(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool seen;

		/// <summary>
		/// A live object joins the scene; one made with live false is a prefab kept out of it.
		/// </summary>
		public GameObject(string name, bool live = true)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (live)
				Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public void SendMessage(string methodName)
		{
			if (!Engine.Call(this, methodName))
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		internal Component CloneFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class CircleCollider2D : Component
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine(gameObject.name + " plays its sound");
		}
	}

	public class GUIText : Component
	{
		public string text = "";
		public int fontSize;
	}

	/// <summary>
	/// Orthographic only: the view is orthographicSize high on each side of the camera's x and y.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * w, c.y + (position.y / Screen.height * 2 - 1) * h, c.z + position.z);
		}

		internal bool Sees(Vector3 p)
		{
			var c = transform.position;
			return Math.Abs(p.x - c.x) <= orthographicSize * Screen.width / Screen.height && Math.Abs(p.y - c.y) <= orthographicSize;
		}
	}

	/// <summary>
	/// The player's loop: one Frame is one fixed step of 0.02 s. The scenes are built by code
	/// registered under their names.
	/// </summary>
	public static class Engine
	{
		const float step = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		public static int frame;
		public static string click;
		public static bool quit;
		internal static string nextScene;
		internal static List<GameObject> destroyed = new List<GameObject>();
		static List<KeyValuePair<float, IEnumerator>> routines = new List<KeyValuePair<float, IEnumerator>>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static void Load(string name)
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
			scene = name;
			scenes[name]();
		}

		public static void Frame()
		{
			frame++;
			foreach (var s in Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => !s.started).ToList())
			{
				s.started = true;
				var start = s.GetType().GetMethod("Start");
				if (start != null && Invoke(s, start) is IEnumerator routine)
					Resume(routine);
			}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics();
				Time.time += step;
			}
			var due = routines.Where(r => r.Key <= Time.time).ToList();
			routines.RemoveAll(due.Contains);
			foreach (var r in due)
				Resume(r.Value);
			Each("Update");
			GUI.drawn.Clear();
			Each("OnGUI");
			var cameras = Live().Select(g => g.GetComponent<Camera>()).Where(c => c != null).ToList();
			foreach (var g in Live())
			{
				bool seen = cameras.Any(c => c.Sees(g.transform.position));
				if (g.seen && !seen)
					Call(g, "OnBecameInvisible");
				g.seen = seen;
			}
			Input.held = Input.touchCount > 0;
			Input.touchCount = 0;
			Input.anyKeyDown = false;
			click = null;
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (nextScene != null)
				Load(nextScene);
			nextScene = null;
		}

		static List<GameObject> Live()
		{
			return objects.Where(g => g.activeSelf).ToList();
		}

		static void Each(string method)
		{
			foreach (var g in Live())
				Call(g, method);
		}

		static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add(new KeyValuePair<float, IEnumerator>(Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		/// <summary>
		/// Moves each body by its velocity under gravity, then tells both objects of each pair of
		/// circles that has just started to touch.
		/// </summary>
		static void Physics()
		{
			foreach (var g in Live().Where(g => g.rigidbody2D != null))
			{
				var body = g.rigidbody2D;
				body.velocity.y -= 9.81f * body.gravityScale * step;
				g.transform.position.x += body.velocity.x * step;
				g.transform.position.y += body.velocity.y * step;
			}
			var circles = Live().Where(g => g.GetComponent<CircleCollider2D>() != null).ToList();
			for (int i = 0; i < circles.Count; i++)
				for (int j = i + 1; j < circles.Count; j++)
				{
					GameObject a = circles[i], b = circles[j];
					float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
					float r = a.GetComponent<CircleCollider2D>().radius + b.GetComponent<CircleCollider2D>().radius;
					if (dx * dx + dy * dy >= r * r)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						Call(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
						Call(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
					}
				}
		}

		/// <summary>
		/// Calls the public method of that name on each script of the object; false where none has it.
		/// </summary>
		internal static bool Call(GameObject g, string method, params object[] args)
		{
			bool found = false;
			foreach (var s in g.components.OfType<MonoBehaviour>().ToList())
			{
				var m = s.GetType().GetMethod(method);
				if (m != null)
				{
					found = true;
					Invoke(s, m, args);
				}
			}
			return found;
		}

		/// <summary>
		/// A script's exception is printed and the frame goes on, as in Unity.
		/// </summary>
		static object Invoke(MonoBehaviour s, MethodInfo method, params object[] args)
		{
			try
			{
				return method.Invoke(s, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}
	}
}
