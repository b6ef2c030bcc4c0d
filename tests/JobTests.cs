/*
 * Plays the game's scenes through Host and checks positions, texts, scene names and the saved
 * best. Engine state is static, so the constructor points the save path at a new temporary
 * directory and sets timeScale back to 1. Static game fields, such as moveforward.dst, survive
 * Host.Load, which lets a test set them before loading a scene that reads them. The helpers look
 * objects up by name in the current scene, so each lookup must come after the Load or frame that
 * built that scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game run from the scene that the example builds, with input given as the
// example gives it, frame by frame.
public class JobTests
{
	/// <summary>
	/// The x positions at which Host places the bots; a respawned bot must land on one of them.
	/// </summary>
	static readonly float[] lanes = { 0, 12, -10 };

	public JobTests()
	{
		// With a fresh directory, no best has been saved yet, so Callbacksave reads 0 and the menu
		// shows "PB 0 M".
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// A pause test can end with timeScale at 0, and that value would otherwise carry into the
		// next test.
		Time.timeScale = 1;
	}

	/// <summary>
	/// One line is one frame. A level asked for during a line is loaded before the next line, so
	/// later lines play in the new scene.
	/// </summary>
	static void Play(params string[] lines)
	{
		foreach (var line in lines)
			Host.Frame(line);
	}

	/// <summary>
	/// Holds the same input for every frame: Play(3, "LeftArrow") keeps LeftArrow down for 3
	/// frames, so GetKeyDown fires only on the first.
	/// </summary>
	static void Play(int frames, string line = "") => Play(Enumerable.Repeat(line, frames).ToArray());

	static Transform At(string name) => GameObject.Find(name).transform;

	static void Put(string name, float x, float y, float z) => At(name).position = new Vector3(x, y, z);

	static T Script<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	static string Text(string name) => Script<TextMesh>(name).text;

	/// <summary>
	/// Compares each axis separately, to within 0.001.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.001f);
		Assert.Equal(expected.y, actual.y, 0.001f);
		Assert.Equal(expected.z, actual.z, 0.001f);
	}

	[Fact]
	public void J1_the_player_runs_and_the_tunnel_leapfrogs()
	{
		Host.Load("Level1");
		Play(100);
		// 100 frames of 0.02 s at a speed of 1 growing by 0.001 a second.
		Assert.Equal(-2.00198f, At("Player").position.z, 0.0002f);
		// One frame after the Player jumps to z -400, the tunnels stand at -390 and -585, which is
		// 390 behind tunnel100's start at -195.
		Put("Player", 0, 0, -400);
		Play(1);
		Assert.Equal("Distance - 100", Text("pt"));
		Assert.Equal(-390, At("tunnel50").position.z);
		Assert.Equal(-585, At("tunnel100").position.z);
	}

	[Fact]
	public void J2_arrows_steer()
	{
		Host.Load("Level1");
		// 25 frames at 0.02 each give an x of 0.5. The next 10 frames with RightArrow take 0.2
		// off, leaving 0.3.
		Play(25, "LeftArrow");
		Assert.Equal(0.5f, At("Player").position.x, 0.0001f);
		Play(10, "RightArrow");
		Assert.Equal(0.3f, At("Player").position.x, 0.0001f);
	}

	[Fact]
	public void J3_up_accelerates_and_down_brakes()
	{
		Host.Load("Level1");
		Play(10, "UpArrow");
		// The z drops by 0.06 a frame while UpArrow is held (10 frames to -0.6) and by 0.01 a
		// frame while DownArrow is held (10 more to -0.7).
		Assert.Equal(-0.6f, At("Player").position.z, 0.0001f);
		Play(10, "DownArrow");
		Assert.Equal(-0.7f, At("Player").position.z, 0.0001f);
	}

	[Fact]
	public void J4_a_crash_keeps_the_distance_and_loads_stats()
	{
		Host.Load("Level1");
		// The obstacle's extents are 1 and the Player's z extent is 2, so the boxes overlap once
		// their centres are under 3 apart, that is, when the Player passes z -17.
		Put("Player", 0, 0, -16.99f);
		var log = new StringWriter();
		var console = Console.Out;
		// Debug.Log writes to the console, so capturing Console.Out catches the crash message. The
		// console is restored before the assertions.
		Console.SetOut(log);
		Play(2);
		Console.SetOut(console);
		Assert.Contains("Hit Something", log.ToString());
		// The static distance outlives the load of the stats scene.
		Assert.Equal(4, moveforward.dst);
		Assert.Equal("stats", Host.scene);
	}

	[Fact]
	public void J5_stats_count_up_and_keep_a_new_best()
	{
		moveforward.dst = 2345;
		Host.Load("stats");
		Play(2);
		// The shown distance reaches 1000 after 2 frames, 2344 after 14 and the full 2345 after
		// 20.
		Assert.Equal("Distance traveled - 1000 m", Text("dst"));
		Play(12);
		Assert.Equal("Distance traveled - 2344 m", Text("dst"));
		Play(6);
		Assert.Equal("Distance traveled - 2345 m", Text("dst"));
		Assert.Equal("Max distance - 2345 m", Text("mdst"));
		// A new filesave reads the file that the stats scene wrote under the temporary path.
		var save = new filesave();
		save.Start();
		Assert.Equal(2345, save.Callbacksave());
	}

	[Fact]
	public void J6_restart_from_stats()
	{
		moveforward.dst = 7;
		Host.Load("stats");
		// The first tap shows the distance; only the second tap loads Level1.
		Play("tap restart");
		Assert.Equal("Distance traveled - 7 m", Text("dst"));
		Play("tap restart");
		Assert.Equal("Level1", Host.scene);
		Host.Load("stats");
		Play("R");
		Assert.Equal("Level1", Host.scene);
	}

	[Fact]
	public void J7_the_menu_shows_the_best_and_starts_a_run()
	{
		var save = new filesave();
		save.Start();
		save.Savefile(12);
		Host.Load("menu");
		// Start runs on the first frame, so the text is only read after one frame.
		Play(1);
		Assert.Equal("PB 12 M", Text("New Text"));
		Play("R");
		Assert.Equal("Level1", Host.scene);
		Host.Load("menu");
		// The component is kept before the tap, because the tap loads Level1 in the same frame and
		// Load drops the menu's objects.
		var label = Script<TextMesh>("New Text");
		Play("tap start");
		Assert.Equal("Loading...", label.text);
		Assert.Equal("Level1", Host.scene);
	}

	[Fact]
	public void J8_settings_open_from_the_menu()
	{
		foreach (var input in new[] { "S", "tap settings" })
		{
			Host.Load("menu");
			Play(input);
			Assert.Equal("set", Host.scene);
		}
	}

	[Fact]
	public void J9_back_to_the_menu()
	{
		foreach (var scene in new[] { "Level1", "stats", "set" })
			foreach (var input in new[] { "Escape", "tap menu" })
			{
				Host.Load(scene);
				Play(input);
				Assert.Equal("menu", Host.scene);
			}
	}

	[Fact]
	public void J10_exit_quits()
	{
		foreach (var input in new[] { "Escape", "tap exit" })
		{
			// quitRequested is static, so it is cleared before each case and again at the end.
			Application.quitRequested = false;
			Host.Load("menu");
			Play(input);
			Assert.True(Application.quitRequested);
		}
		Application.quitRequested = false;
	}

	[Fact]
	public void J11_pause_stops_time_and_resumes_it()
	{
		foreach (var input in new[] { "P", "tap pause" })
		{
			Host.Load("Level1");
			var button = Script<GUITexture>("pause");
			// The toggle comes on the second frame. Once paused, the next pair of frames leaves
			// the Player's z unchanged.
			Play("", input);
			Assert.Equal(0, Time.timeScale);
			Assert.Equal("pauseon", button.texture.name);
			var z = At("Player").position.z;
			Play("", input);
			Assert.Equal(z, At("Player").position.z);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal("pauseoff", button.texture.name);
		}
	}

	[Fact]
	public void J12_frames_per_second_are_shown()
	{
		Host.Load("Level1");
		Play(1);
		Assert.Equal("0.00", GUILayout.labels.Single());
		Play(30);
		// 26 frames over 0.5 s or 27 over 0.52 s, as the frame times round.
		Assert.Matches(@"^\d+\.\d\d$", GUILayout.labels.Single());
		Assert.InRange(double.Parse(GUILayout.labels.Single()), 51.92, 52.0);
	}

	[Fact]
	public void J13_chasers_drive_on_and_respawn_ahead()
	{
		// Each entry holds the name, the z moved per frame and the jump ahead on respawn; the
		// respawn frame is expected at start minus two steps minus the jump.
		var chasers = new[] { ("slow", 0.6f, 180f), ("steady", 0.7f, 250f), ("medium", 0.9f, 160f), ("cautious", 0.5f, 200f) };
		Host.Load("Level1");
		var start = chasers.Select(c => At(c.Item1).position.z).ToArray();
		Play(1);
		for (int i = 0; i < chasers.Length; i++)
			Assert.Equal(start[i] - chasers[i].Item2, At(chasers[i].Item1).position.z, 0.001f);
		Put("Player", 0, 0, -100);
		Play(1);
		for (int i = 0; i < chasers.Length; i++)
		{
			Assert.Equal(start[i] - 2 * chasers[i].Item2 - chasers[i].Item3, At(chasers[i].Item1).position.z, 0.001f);
			Assert.Contains(At(chasers[i].Item1).position.x, lanes);
		}
	}

	[Fact]
	public void J14_the_avoider_steps_round_an_obstacle_and_respawns()
	{
		Host.Load("Level1");
		// The runner is moved aside so that it no longer blocks the avoider's left.
		Put("runner", 50, 0, -5);
		Play(2);
		Near(new Vector3(1, 0, -6.4f), At("avoider").position);
		Put("Player", 0, 0, -100);
		Play(1);
		Assert.Equal(-156.4f, At("avoider").position.z, 0.001f);
		Assert.Contains(At("avoider").position.x, lanes);
	}

	[Fact]
	public void J15_the_auto_runner_drifts_away_from_a_far_obstacle_and_respawns()
	{
		Host.Load("Level1");
		Put("obstacle", 2.5f, 0, -50);
		Play(1);
		Near(new Vector3(2.502f, 0, -5.4f), At("runner").position);
		Assert.Equal(20, Script<AutoRunnerBot>("runner").speed);
		Put("Player", 0, 0, -100);
		Play(1);
		Assert.Equal(-155.4f, At("runner").position.z, 0.001f);
	}

	[Fact]
	public void J16_the_camera_follows_the_player()
	{
		Host.Load("Level1");
		Play(3, "UpArrow LeftArrow");
		Near(At("Player").position, At("camera").position);
		// Set after the load, so from the next frame on the camera also copies the Player's
		// facing.
		Script<FollowTransform>("camera").faceForward = true;
		At("Player").forward = new Vector3(0.6f, 0, -0.8f);
		Play(1);
		Near(new Vector3(0.6f, 0, -0.8f), At("camera").forward);
	}

	[Fact]
	public void J17_the_floor_becomes_the_near_plane()
	{
		Host.Load("Level1");
		Play(1);
		var camera = Script<Camera>("camera");
		foreach (var onFloor in new[] { new Vector3(1, -1, 5), new Vector3(-2, -1, 40) })
		{
			// The point goes into camera space and then through the projection with w 1. A depth z
			// / w of -1 is the near end of the -1 to 1 range.
			Vector4 point = camera.worldToCameraMatrix.MultiplyPoint(onFloor);
			point.w = 1;
			var clip = camera.projectionMatrix * point;
			Assert.Equal(-1, clip.z / clip.w, 0.001f);
		}
	}

	[Fact]
	public void J18_the_menu_backdrop_loops()
	{
		Host.Load("menu");
		Play(94);
		// After 94 frames the camera is at -99; one more frame sends it back to -5.
		Assert.Equal(-99, At("camera").position.z);
		Assert.Equal(-14.4f, At("car").position.z, 0.001f);
		Play(1);
		Assert.Equal(-5, At("camera").position.z);
		// The car starts just short of the point where it returns, so a single frame carries it
		// back to -5.
		Put("car", 0, 0, -99.95f);
		Play(1);
		Assert.Equal(-5, At("car").position.z);
	}

	[Fact]
	public void J19_the_wheel_spins_faster_each_frame()
	{
		Host.Load("menu");
		Play(10);
		// 0 + 1 + ... + 9 = 45 degrees about y.
		Near(new Vector3(MathF.Sqrt(0.5f), 0, MathF.Sqrt(0.5f)), At("wheel").forward);
	}

	[Fact]
	public void J20_the_intro_drives_in_and_opens_the_menu_after_400_seconds()
	{
		Host.Load("intro");
		Play(201);
		Assert.Equal(-100, At("car").position.z);
		// The script sums fixed steps of 0.02 in a float; the menu comes once that sum passes 400.
		float seconds = 0;
		int frames = 0;
		for (; !(seconds > 400); frames++)
			seconds += 0.02f;
		Play(frames - 202);
		Assert.Equal("intro", Host.scene);
		Play(1);
		Assert.Equal("menu", Host.scene);
	}

	[Fact]
	public void J21_loading_goes_on_to_the_level()
	{
		Host.Load("loading");
		Play(1);
		Assert.Equal("Level1", Host.scene);
		// The new object joins the Level1 scene just loaded, and the next frame acts on the static
		// level name.
		new GameObject("caller").AddComponent<loadscript>();
		loadscript.SetLevelName("stats");
		Play(1);
		Assert.Equal("stats", Host.scene);
	}

	[Fact]
	public void J22_the_selector_shifts_for_14_frames()
	{
		Host.Load("set");
		Play(20);
		// 20 frames are played, yet the selector only shifts for 14 of them.
		Assert.Equal(14, At("selector").position.x);
	}

	[Fact]
	public void J23_tilt_rolls_the_ball()
	{
		Host.Load("set");
		Play(50, "tilt 0.5 0");
		// A force of 0.5 * 100 * 0.02 a frame, from the second frame on: 0.0004 * (1 + ... + 49).
		Assert.Equal(0.49f, At("ball").position.z, 0.0001f);
		// 0.49 rolled over a circumference of pi: 0.49 / pi turns, in radians.
		var turn = 0.49f / MathF.PI * 2 * MathF.PI;
		Near(new Vector3(0, -MathF.Sin(turn), MathF.Cos(turn)), At("ball").forward);
	}

	[Fact]
	public void J24_global_keeps_a_value()
	{
		Assert.Equal(0, Global.callback());
		Global.enter(42);
		Assert.Equal(42, Global.callback());
	}

	[Fact]
	public void Steering_and_lane_shifts_stop_at_14_either_side()
	{
		Host.Load("Level1");
		Put("Player", 13.99f, 0, 0);
		Play(3, "LeftArrow");
		// A single step of 0.02 carries x from 13.99 to 14.01; after that, further frames leave it
		// there. The same holds on the other side.
		Assert.Equal(14.01f, At("Player").position.x, 0.0001f);
		Put("Player", -13.99f, 0, 0);
		Play(3, "RightArrow");
		Assert.Equal(-14.01f, At("Player").position.x, 0.0001f);
		// Lane 4 shifts the selector by +1 and lane 3 by -1. From ±13.5, one shift to ±14.5
		// happens, and the following frames add no more.
		foreach (var (lane, x) in new[] { (4, 13.5f), (3, -13.5f) })
		{
			Host.Load("set");
			Script<controll>("selector").laneChoice = lane;
			Put("selector", x, 0, 0);
			Play(3);
			Assert.Equal(x + Math.Sign(x), At("selector").position.x);
		}
	}

	[Fact]
	public void A_held_key_toggles_once_and_a_tap_acts_only_on_its_button()
	{
		Host.Load("Level1");
		// P held over two frames toggles only once, so timeScale stays 0.
		Play("", "P", "P");
		Assert.Equal(0, Time.timeScale);
		Host.Load("menu");
		var label = Script<TextMesh>("New Text");
		Application.quitRequested = false;
		Play("tap settings");
		// The label, taken before the tap, still shows the unsaved best. The tap at settings
		// misses exit, so no quit is requested.
		Assert.Equal("PB 0 M", label.text);
		Assert.False(Application.quitRequested);
	}

	[Fact]
	public void A_best_that_ties_or_falls_short_leaves_the_save_untouched()
	{
		Host.Load("menu");
		Play(1);
		Assert.Equal("PB 0 M", Text("New Text"));
		moveforward.dst = 5;
		Host.Load("stats");
		Play(1);
		var save = new filesave();
		save.Start();
		var written = new DateTime(2000, 1, 1);
		// Sets the file's write time back to a fixed old moment, so any rewrite by a later stats
		// load would show as a changed time.
		File.SetLastWriteTimeUtc(save.path, written);
		foreach (var run in new[] { 5, 3 })
		{
			moveforward.dst = run;
			Host.Load("stats");
			Play(1);
			Assert.Equal("Max distance - 5 m", Text("mdst"));
			Assert.Equal(written, File.GetLastWriteTimeUtc(save.path));
		}
	}

	[Fact]
	public void Chasers_respawn_only_once_more_than_20_behind()
	{
		Host.Load("Level1");
		Put("slow", 12, 0, 20.5f);
		Play(1);
		// At 20.5 the chaser moves 0.6 to 19.9 and stays. At 20.8 it moves to 20.2 and then jumps
		// 180 ahead.
		Assert.Equal(19.9f, At("slow").position.z, 0.001f);
		Put("slow", 12, 0, 20.8f);
		Play(1);
		Assert.Equal(20.2f - 180, At("slow").position.z, 0.001f);
	}

	[Fact]
	public void The_avoider_goes_right_or_slows_when_blocked_and_stops_at_the_obstacle()
	{
		// The runner beside it blocks the left.
		Host.Load("Level1");
		Play(1);
		// With the left blocked, the avoider moves to x -1 in one frame.
		Near(new Vector3(-1, 0, -5.7f), At("avoider").position);
		// A chaser on the right too: it slows, and it slows as well with the obstacle within 10.
		foreach (var (name, at) in new[] { ("steady", new Vector3(-3, 0, -5)), ("avoider", new Vector3(0, 0, -10)) })
		{
			Host.Load("Level1");
			At(name).position = at;
			Play(1);
			Assert.Equal(0, At("avoider").position.x);
			Assert.Equal(0.5, Script<ObstacleAvoidingBot>("avoider").speed);
		}
		// Within 1 of the obstacle it stops.
		Play(20);
		Assert.Equal(-18.2f, At("avoider").position.z, 0.001f);
		Assert.Equal(0, Script<ObstacleAvoidingBot>("avoider").speed);
	}

	[Fact]
	public void The_auto_runner_crawls_near_an_obstacle_stops_within_5_and_climbs_back_to_its_speed()
	{
		Host.Load("Level1");
		Play(1);
		var runner = Script<AutoRunnerBot>("runner");
		// With the obstacle ahead, the runner crawls at 0.01. Far from it, the speed rises by 0.1
		// a frame (0.11) and after 250 more frames settles near 20.
		Assert.Equal(0.01, runner.speed, 0.000001);
		Put("runner", 12, 0, -1000);
		Play(1);
		Assert.Equal(0.11, runner.speed, 0.000001);
		Play(250);
		Assert.InRange(runner.speed, 20, 20.1);
		// The probe at x - 2 meets the obstacle 3 ahead.
		Put("runner", 2.5f, 0, -16);
		Play(1);
		Assert.Equal(0, runner.speed);
	}
}
