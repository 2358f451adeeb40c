// The start: builds the game's two scenes as the editor lays them out (art and sounds blank), loads
// "startplay" and plays the commands typed one a line: wait N, key, touch, click TEXT.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Engine.Load clears the objects and then runs the builder registered under the name, so each
	/// load makes fresh objects; a name that is not registered throws.
	/// </summary>
	public static void Scenes()
	{
		Engine.scenes["startplay"] = startplay;
		Engine.scenes["platgame"] = platgame;
	}

	static void startplay()
	{
		var maincan = new GameObject("maincan");
		maincan.transform.position = new Vector3(0, 0, -10);
		maincan.AddComponent<Camera>();
		maincan.AddComponent<gameServices>();
		var menu = new GameObject("menu");
		var m = menu.AddComponent<men>();
		m.maincan = maincan;
		m.guiSkin = new GUISkin();
		m.DesignWidth = 960;
		m.DesignHeight = 540;
		// SendMessage reaches only scripts on the same object, so ads must sit beside the menu
		// script.
		menu.AddComponent<ads>();
	}

	static void platgame()
	{
		var cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		var sphere = new GameObject("Sphere") { tag = "ball" };
		sphere.AddComponent<Rigidbody2D>();
		sphere.AddComponent<CircleCollider2D>().radius = 0.5f;
		sphere.AddComponent<AudioSource>();
		sphere.AddComponent<PlayerJump>().JumpVelocity = 6;
		sphere.AddComponent<ballInvis>();
		// With live false this is a prefab outside Engine.objects, so it gets no frames or
		// physics; only its Instantiate clones play, and their shallow copies share the gib
		// prefabs set below.
		var plat = new GameObject("restingPlat", false);
		plat.AddComponent<Rigidbody2D>().gravityScale = 0;
		plat.AddComponent<CircleCollider2D>().radius = 1;
		plat.AddComponent<backMotion>();
		plat.AddComponent<deleteInvisible>();
		var gibs = plat.AddComponent<collideBall>();
		gibs.gibPlat = piece("gibPlat");
		gibs.gibbomb = piece("gibbomb");
		var model = new GameObject("GameModel").AddComponent<GameModel>();
		model.Sphere = sphere;
		model.restingPlat = plat;
		model.mainCamera = cam.AddComponent<Camera>();
		var keeper = new GameObject("scorekeeper") { tag = "Respawn" };
		var score = keeper.AddComponent<gameScore>();
		// The initializer runs after the constructor has added the object, so it stays in the
		// scene but is skipped by every frame step until set active.
		score.pauseback = new GameObject("pauseback") { activeSelf = false };
		score.gameText = new GameObject("gameText") { activeSelf = false };
		score.gameText.AddComponent<GUIText>();
		score.ballObj = sphere;
		score.cam = cam;
		score.graSkin = new GUISkin();
		score.thiSkin = new GUISkin();
		score.pauseSkin = new GUISkin();
		keeper.AddComponent<AudioSource>();
		keeper.AddComponent<ads>();
	}

	static GameObject piece(string name)
	{
		var g = new GameObject(name, false);
		g.AddComponent<Rigidbody2D>();
		return g;
	}

	public static void Main()
	{
		Scenes();
		Engine.Load("startplay");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// A limit of two keeps "click Leader Board" whole, giving the button text "Leader
			// Board".
			var words = line.Trim().Split(' ', 2);
			int frames = 1;
			// A bare wait runs one frame; a count that does not parse falls through to unknown
			// command; zero or less runs no frame but still prints the state.
			if (words[0] == "wait" && (words.Length == 1 || int.TryParse(words[1], out frames)))
				for (; frames > 0; frames--)
					Engine.Frame();
			else if (line == "key" || line == "touch" || words[0] == "click")
			{
				// Engine.Frame resets these and click at its end, so each holds for one frame; key
				// and touch must be the whole line, while click checks only the first word.
				Input.anyKeyDown = line == "key";
				Input.touchCount = line == "touch" ? 1 : 0;
				Engine.click = words[0] == "click" ? (words.Length > 1 ? words[1] : "") : null;
				Engine.Frame();
			}
			else
			{
				Console.WriteLine("unknown command: " + line);
				continue;
			}
			Console.WriteLine("scene " + Engine.scene + ", frame " + Engine.frame);
			foreach (var g in Engine.objects.Where(g => g.activeSelf))
			{
				var rotation = g.transform.rotation.eulerAngles.z;
				Console.WriteLine("  " + g.name + " at " + g.transform.position + (rotation != 0 ? " turned " + rotation : "") + (g.rigidbody2D != null ? " moving " + g.rigidbody2D.velocity : "") + (g.guiText != null ? " text \"" + g.guiText.text + "\" font " + g.guiText.fontSize : ""));
			}
			// GUI.drawn is cleared before each OnGUI pass, so this lists only the last frame's
			// drawing.
			foreach (var d in GUI.drawn)
				Console.WriteLine("  " + d);
		}
	}
}
