// Stands in for the Unity engine's player: the frame loop, time, input, GUI, physics queries,
// level loading and the Java bridge, only as far as the game's scripts and the player call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed sixtieth of a second times timeScale, unlike Unity, which uses the measured
		/// length of each frame.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen, unlike Unity, which reports the real one.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public enum KeyCode
	{
		Escape
	}

	// The host sets each frame's touches and keys down.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode[] keysDown = new KeyCode[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	// Records what OnGUI draws this frame. A touch that ends this frame clicks, in GUI space
	// (origin top left).
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		internal static float angle;

		public static void Box(Rect position, string text) => drawn.Add($"Box {position} {text}");
		public static void Label(Rect position, string text) => drawn.Add($"Label {position} {text}");
		public static bool Button(Rect position, Texture image) => Button(position, image.name);

		public static bool Button(Rect position, string text)
		{
			drawn.Add($"Button {position} {text}");
			return Input.touches.Any(t => t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => drawn.Add($"DrawTexture {position} {image.name} angle {angle}");
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only adds the angle to what DrawTexture records and ignores the pivot, unlike Unity,
		/// which turns GUI.matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
	}

	public static class Physics
	{
		/// <summary>
		/// Tests the ray against the axis-aligned bounds of each active collider and keeps the
		/// nearest hit, unlike Unity, which tests the collider's own shape.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in PlayerLoop.Colliders())
			{
				if (c.bounds.IntersectRay(ray, out float d) && d <= distance)
				{
					distance = d;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static string persistentDataPath = ".";
		// The host's scene builders, by level name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static event Action quitting;
		internal static string loading;

		public static void LoadLevel(string name) => loading = name;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quitting?.Invoke();
		}
	}

	// The Java side (ads, the EULA dialog) runs on the phone; here a call is only printed.
	public class AndroidJavaClass
	{
		string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args) => Console.WriteLine($"Java {className}.{methodName}");
	}

	// The frame, the one call that the host makes.
	public static class PlayerLoop
	{
		internal class Invoke
		{
			public MonoBehaviour behaviour;
			public string method;
			public double due;
			public float rate;
		}

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static double time;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Colliders() => objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()).ToList();
		static IEnumerable<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

		public static void Frame()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => b.active && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			List<Collider> colliders = Colliders();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// An overlap of bounds with one trigger is enough here, unlike Unity, which
					// also needs a Rigidbody on one of the pair.
					bool now = (a.isTrigger || b.isTrigger) && a.bounds.Intersects(b.bounds);
					if (now != touching.Contains((a, b)))
					{
						string message = now ? "OnTriggerEnter" : "OnTriggerExit";
						if (now)
						{
							touching.Add((a, b));
						}
						else
						{
							touching.Remove((a, b));
						}
						Send(a.gameObject, message);
						Send(b.gameObject, message);
					}
				}
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				Call(b, "Update");
			}
			foreach (Invoke i in invokes.ToList())
			{
				while (i.due <= time + 1e-6 && invokes.Contains(i))
				{
					i.due += i.rate;
					Call(i.behaviour, i.method);
				}
			}
			GUI.drawn.Clear();
			GUI.angle = 0;
			foreach (MonoBehaviour b in Behaviours())
			{
				Call(b, "OnGUI");
			}
			if (Application.loading != null)
			{
				Load(Application.loading);
			}
		}

		static void Load(string name)
		{
			Application.loading = null;
			if (!Application.levels.TryGetValue(name, out Action build))
			{
				Console.WriteLine($"Level '{name}' couldn't be loaded");
				return;
			}
			objects.Clear();
			invokes.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			build();
			Console.WriteLine("Loaded level " + name);
			foreach (MonoBehaviour b in Behaviours())
			{
				Call(b, "Awake");
			}
		}

		static void Send(GameObject target, string message)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>())
			{
				Call(b, message);
			}
		}

		// Calls a script's method by name, as Unity does; an exception is printed and the frame
		// goes on.
		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !b.active)
			{
				return;
			}
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message}");
			}
		}
	}
}
