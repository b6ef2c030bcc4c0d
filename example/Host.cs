// The engine's part, done by the host: builds each scene that the game loads and plays a frame
// from a line of input. The scenes themselves are engine files that are not written.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Holds the name of the scene built last and a count of its buttons. Load rebuilds the scene's
/// objects, and Frame turns one text line into input, runs one frame and then loads any level that
/// frame asked for.
/// </summary>
public static class Host
{
	/// <summary>
	/// The name last passed to Load, whether or not it matched a case. The tests read it to see
	/// which scene a frame moved to.
	/// </summary>
	public static string scene;
	/// <summary>
	/// How many buttons have been made since the last Load. It sets each button's horizontal
	/// offset, and Load resets it so that the first button of every scene starts at x 0.
	/// </summary>
	static int buttons;

	public static void Load(string name)
	{
		// Clears the objects, the set of started components and the touching pairs first. The old
		// scene's scripts stop running, and the new scene's components get Start on their first
		// frame. Static fields such as Time.timeScale keep their values.
		FrameRunner.Unload();
		scene = name;
		buttons = 0;
		switch (name)
		{
			case "intro":
				Make("car").AddComponent<zastavaskript>();
				break;
			case "menu":
				Make("New Text").AddComponent<TextMesh>();
				Button("start").AddComponent<restart>();
				Button("settings").AddComponent<setting>();
				Button("exit").AddComponent<exit>();
				Make("camera", 0, 0, -5).AddComponent<cameramenu>();
				Make("car", 0, 0, -5).AddComponent<carmenu>();
				Make("wheel").AddComponent<wheelspin>();
				break;
			case "Level1":
				// The Player gets a 2 by 1 by 4 box and a Rigidbody, so the physics step moves it
				// and pairs it with other boxes for OnCollisionEnter.
				var player = Box(Make("Player"), 2, 1, 4);
				player.AddComponent<moveforward>();
				player.AddComponent<steering>();
				player.AddComponent<accel>();
				player.AddComponent<brake>();
				player.AddComponent<Rigidbody>();
				Make("tunnel50");
				Make("tunnel100", 0, 0, -195);
				Make("pt").AddComponent<TextMesh>();
				var camera = Make("camera");
				camera.AddComponent<Camera>();
				camera.AddComponent<FollowTransform>().targetTransform = player.transform;
				camera.AddComponent<fps>();
				// The floor at y -1 is made only as the transform handed to ObliqueNear; J17
				// checks that points on it fall on the near plane.
				camera.AddComponent<ObliqueNear>().plane = Make("floor", 0, -1, 0).transform;
				var pauseButton = Button("pause");
				var pause = pauseButton.AddComponent<pause>();
				// The cast reads the GUITexture that Button added just above.
				pause.guiTexture = (GUITexture)pauseButton.GetComponent(typeof(GUITexture));
				// These textures carry only names, which Program prints and J11 checks.
				pause.pauseon = new Texture2D { name = "pauseon" };
				pause.pauseoff = new Texture2D { name = "pauseoff" };
				Button("menu").AddComponent<backtomenu>();
				Box(Make("obstacle", 0, 0, -20), 2, 2, 2);
				Box(Make("slow", 12, 0, -30), 2, 1, 4).AddComponent<ChaserBotSlow>();
				Box(Make("steady", -10, 0, -30), 2, 1, 4).AddComponent<ChaserBotSteady>();
				Box(Make("medium", 12, 0, -60), 2, 1, 4).AddComponent<ChaserBotMedium>();
				Box(Make("cautious", -10, 0, -60), 2, 1, 4).AddComponent<ChaserBotCautious>();
				Box(Make("avoider", 0, 0, -5), 2, 1, 4).AddComponent<ObstacleAvoidingBot>();
				var runner = Box(Make("runner", 2.5f, 0, -5), 2, 1, 4).AddComponent<AutoRunnerBot>();
				runner.speed = 20;
				runner.botspawn = 150;
				break;
			case "stats":
				Make("dst").AddComponent<TextMesh>();
				Make("mdst").AddComponent<TextMesh>();
				Make("stats").AddComponent<distance>();
				Button("restart").AddComponent<preres>();
				Button("menu").AddComponent<backtomenu>();
				break;
			case "set":
				Button("menu").AddComponent<backtomenu>();
				Make("selector").AddComponent<controll>().laneChoice = 4;
				var ball = Box(Make("ball"), 1, 1, 1);
				ball.AddComponent<RollABall>().speed = 100;
				ball.AddComponent<Rigidbody>();
				break;
			case "loading":
				Make("loader").AddComponent<levelload>();
				break;
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to GameObject.all, so every object made here is
	/// in the scene at once. The position defaults to the origin.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// Buttons sit side by side, so that no two of them overlap.
	static GameObject Button(string name)
	{
		var go = Make(name);
		// In the menu, start gets x 0, settings x 100 and exit x 200, each 100 wide and 50 high.
		// Rect.Contains excludes the right edge, so x 100 belongs only to settings.
		go.AddComponent<GUITexture>().pixelInset = new Rect(100 * buttons++, 0, 100, 50);
		return go;
	}

	static GameObject Box(GameObject go, float x, float y, float z)
	{
		// The size is the whole box, and bounds halves it: 2, 1, 4 gives extents 1, 0.5, 2 around
		// the object's position.
		go.AddComponent<Collider>().size = new Vector3(x, y, z);
		return go;
	}

	// Plays one frame with the line's input: KeyCode names held, "tap NAME" and "tilt X Y". Calls
	// shown after the frame, then loads the level that the frame asked for and returns its name.
	public static string Frame(string line, Action shown = null)
	{
		// Keys and touches start empty on every line, so a key not named on this line counts as
		// released.
		var keys = new HashSet<KeyCode>();
		var touches = new List<Touch>();
		// Reset so that a tilt lasts only for the line that gives it.
		Input.acceleration = Vector3.zero;
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
			if (words[i] == "tap")
			{
				// Consumes the next word as an object name; that object must exist in the current
				// scene and hold a GUITexture. The touch lands at the centre of its inset:
				// settings at (100, 0, 100, 50) is touched at (150, 25).
				var r = ((GUITexture)GameObject.Find(words[++i]).GetComponent(typeof(GUITexture))).pixelInset;
				touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(r.x + r.width / 2, r.y + r.height / 2) });
			}
			else if (words[i] == "tilt")
				Input.acceleration = new Vector3(float.Parse(words[++i], CultureInfo.InvariantCulture), float.Parse(words[++i], CultureInfo.InvariantCulture), 0);
			else
				keys.Add(Enum.Parse<KeyCode>(words[i]));
		// A new set on each line leaves the previous set intact. Input.EndFrame keeps that
		// previous set as lastKeys, so GetKeyDown holds only on the first line that names a key.
		Input.keys = keys;
		Input.touches = touches.ToArray();
		// FrameRunner.Frame clears levelToLoad before it runs the scripts, so the value read below
		// is only this frame's request.
		FrameRunner.Frame();
		// Runs before any load, so it sees the end state of the scene that played the frame.
		shown?.Invoke();
		var level = Application.levelToLoad;
		if (level != null)
			Load(level);
		return level;
	}
}
