// Starts the game at a scene (intro by default) and plays a frame for each line of standard input,
// printing what changed after each, led by the frame's number.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
	static int frame;

	static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Load(args.Length > 0 ? args[0] : "intro");
		Show();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			frame++;
			var loaded = Host.Frame(line, Show);
			if (loaded != null)
			{
				Console.WriteLine($"{frame} load {loaded}");
				shown.Clear();
				Show();
			}
			if (Application.quitRequested)
				Console.WriteLine($"{frame} quit");
		}
	}

	static void Show()
	{
		foreach (var go in GameObject.all)
		{
			Note(go.name, $"{go.name} {Format(go.transform.position)}");
			shown.TryAdd(go.name + " forward", $"{go.name} forward (0.00, 0.00, 1.00)");
			Note(go.name + " forward", $"{go.name} forward {Format(go.transform.forward)}");
			if (go.GetComponent(typeof(TextMesh)) is TextMesh mesh && mesh.text != null)
				Note(go.name + " text", $"{go.name} \"{mesh.text}\"");
			if (go.GetComponent(typeof(GUITexture)) is GUITexture button && button.texture != null)
				Note(go.name + " texture", $"{go.name} texture {button.texture.name}");
		}
		for (int i = 0; i < GUILayout.labels.Count; i++)
			Note("label " + i, "label " + GUILayout.labels[i]);
	}

	static string Format(Vector3 v) => $"({v.x:F2}, {v.y:F2}, {v.z:F2})";

	// Prints the line when it differs from what was last shown under that key.
	static void Note(string key, string line)
	{
		if (shown.TryGetValue(key, out var was) && was == line)
			return;
		shown[key] = line;
		Console.WriteLine($"{frame} {line}");
	}
}
