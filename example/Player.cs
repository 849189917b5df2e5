// The start: plays the engine player's part. It builds the scenes in code, loads "Menu", then runs
// frames from typed lines (see README) until the input ends or the game quits.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Last line's finger points by index; the next line compares with them to pick each touch
	/// phase.
	/// </summary>
	static Vector2[] fingers = new Vector2[0];
	/// <summary>
	/// Set through Application.quitting; it ends Main's input loop and any frames still due in
	/// Line.
	/// </summary>
	static bool quit;

	/// <summary>
	/// Levels 1 to 3 share Level and differ only in the seconds their countdown starts from.
	/// </summary>
	static Player()
	{
		Application.quitting += () => quit = true;
		Application.levels["Menu"] = Menu;
		Application.levels["1"] = () => Level(20);
		Application.levels["2"] = () => Level(30);
		Application.levels["3"] = () => Level(40);
	}

	public static void Main()
	{
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Line(line);
		}
	}

	/// <summary>
	/// Resets input so a test can start over; the frame still plays the scene already loaded, and
	/// only at its end builds Menu, which LoadLevel just marked as due.
	/// </summary>
	public static void Start()
	{
		quit = false;
		fingers = new Vector2[0];
		Input.touches = new Touch[0];
		Input.keysDown = new KeyCode[0];
		Application.LoadLevel("Menu");
		PlayerLoop.Frame();
	}

	// "N x,y x,y ...": N frames with a finger at each point; "escape": the back key, one frame;
	// "show": the level, its objects and what OnGUI drew.
	public static void Line(string line)
	{
		line = line.Split('#')[0].Trim();
		if (line == "show")
		{
			Show();
			return;
		}
		// escape is one frame with no points, so every finger still held ends in it.
		string[] words = line == "escape" ? new[] { "1" } : line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		Vector2[] now = words.Skip(1).Select(w => w.Split(',')).Select(p => new Vector2(float.Parse(p[0]), float.Parse(p[1]))).ToArray();
		Touch[] first = new Touch[Math.Max(now.Length, fingers.Length)];
		for (int i = 0; i < first.Length; i++)
		{
			first[i].position = i < now.Length ? now[i] : fingers[i];
			first[i].fingerId = i;
			first[i].phase = i >= now.Length ? TouchPhase.Ended : i >= fingers.Length ? TouchPhase.Began : now[i].x == fingers[i].x && now[i].y == fingers[i].y ? TouchPhase.Stationary : TouchPhase.Moved;
		}
		fingers = now;
		for (int n = 0; n < int.Parse(words[0]) && !quit; n++)
		{
			// Began, Moved and Ended appear only in the first frame; later ones repeat the current
			// points as Stationary.
			Input.touches = n == 0 ? first : now.Select((p, i) => new Touch { position = p, phase = TouchPhase.Stationary, fingerId = i }).ToArray();
			Input.keysDown = n == 0 && line == "escape" ? new[] { KeyCode.Escape } : new KeyCode[0];
			PlayerLoop.Frame();
		}
	}

	static void Show()
	{
		Console.WriteLine($"level {Application.loadedLevelName} timeScale {Time.timeScale}");
		foreach (GameObject o in PlayerLoop.objects)
		{
			GUIText label = o.GetComponent<GUIText>();
			Console.WriteLine($"  {o.name} {(o.active ? "active" : "inactive")} {o.transform.position} {o.transform.eulerAngles}" + (label == null ? "" : $" \"{label.text}\""));
		}
		GUI.drawn.ForEach(d => Console.WriteLine("  " + d));
	}

	static GameObject Box(string name, float x, float y, float z, Vector3 size, bool isTrigger)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		BoxCollider c = o.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = isTrigger;
		return o;
	}

	static Camera Camera(string name, float x, float y, float z, float yaw, bool active)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.rotation = Quaternion.Euler(new Vector3(0, yaw, 0));
		o.active = active;
		return o.AddComponent<Camera>();
	}

	// A menu box shows at screen point (x, y) of kamera1, or of kamera2 1000 units higher.
	static GameObject MenuBox(string name, float x, float y, float height, float z) => Box(name, x - Screen.width / 2, y - Screen.height / 2 + height, z, new Vector3(150, 100, 1), false);

	static void Menu()
	{
		GameObject menu = new GameObject("menu");
		menuscript script = menu.AddComponent<menuscript>();
		menu.AddComponent<kilitayari>();
		script.kamera1 = Camera("kamera1", 0, 0, 0, 0, true);
		script.kamera2 = Camera("kamera2", 0, 1000, 0, 0, false);
		// Example: 41 lands at world (0, 0, 10), ahead of kamera1's ray through (400, 240), which
		// starts at the origin; 43 lands at (0, 840, 10), ahead of kamera2's ray through (400,
		// 80), which starts at (0, 840, 0).
		MenuBox("41", 400, 240, 0, 10);
		MenuBox("42", 200, 80, 0, 10);
		MenuBox("44", 400, 80, 0, 10);
		MenuBox("45", 600, 80, 0, 10);
		MenuBox("43", 400, 80, 1000, 10);
		for (int level = 1; level <= 3; level++)
		{
			MenuBox(level.ToString(), 200 * level, 240, 1000, 10);
			if (level > 1)
			{
				// A lock sits 5 units nearer the cameras than its level's box, and Raycast keeps
				// the nearest hit, so while the lock is active a ray there hits it first.
				MenuBox("k" + level, 200 * level, 240, 1000, 5);
			}
		}
	}

	// The car stands at the origin facing +z; its park slot is 20 ahead, a wall behind it.
	static void Level(int seconds)
	{
		GameObject car = Box("car", 0, 0, 0, new Vector3(2, 1, 4), false);
		car.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
		car.AddComponent<AudioSource>();
		hareket script = car.AddComponent<hareket>();
		string[] wheels = { "sagonteker", "solonteker", "sagarkateker", "solarkateker" };
		for (int i = 0; i < 4; i++)
		{
			// Even i sits at x 0.9, odd at -0.9, the first two at z 1.3, the rest at -1.3; each
			// park marker has its wheel's x and its z plus 20.
			float x = i % 2 == 0 ? 0.9f : -0.9f, z = i < 2 ? 1.3f : -1.3f;
			GameObject wheel = Box(wheels[i], x, 0.4f, z, new Vector3(0.4f, 0.8f, 0.8f), false);
			wheel.transform.parent = car.transform;
			typeof(hareket).GetField(wheels[i]).SetValue(script, wheel);
			Box("park" + (i + 1), x, 0.1f, 20 + z, new Vector3(0.6f, 0.2f, 0.6f), true).AddComponent(typeof(hareket).Assembly.GetType("parkcubuklari" + (i + 1)));
		}
		// Texture fields get textures named after themselves, so recorded GUI calls show which one
		// was drawn.
		foreach (FieldInfo f in typeof(hareket).GetFields().Where(f => f.FieldType == typeof(Texture)))
		{
			f.SetValue(script, new Texture { name = f.Name });
		}
		script.MenuSkin = new GUISkin { name = "MenuSkin" };
		script.camerasag = Camera("camerasag", 10, 2, 0, 270, true);
		script.cameraon = Camera("cameraon", 0, 2, 10, 180, false);
		script.cameraarka = Camera("cameraarka", 0, 2, -10, 0, false);
		GameObject finish = new GameObject("Finish");
		finish.tag = "Finish";
		finish.AddComponent<GUIText>().text = seconds.ToString();
		Box("wall", 0, 1.5f, -4, new Vector3(6, 3, 0.5f), true);
		GameObject post = new GameObject("post");
		post.transform.position = new Vector3(6, 1, 10);
		// The collider's centre is shifted 2 along the arm, so with the arm level it spans x 6 to
		// 10, starting at the post.
		GameObject arm = Box("barrier", 6, 1, 10, new Vector3(4, 0.2f, 0.2f), true);
		arm.GetComponent<BoxCollider>().center = new Vector3(2, 0, 0);
		sarisiyahhareket barrier = arm.AddComponent<sarisiyahhareket>();
		barrier.cisim = post;
		barrier.anacisim = post;
		barrier.saniye = 15;
	}
}
