using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the best distance in a file under the persistent data path, so that it is still there at
/// the next start of the game.
/// </summary>
[System.Serializable]
public class filesave {

	public string path;

	public void Start () {
		path = Path.Combine(Application.persistentDataPath, "best.txt");
	}

	// The saved best, or 0 before anything has been saved.
	public int Callbacksave () {
		return File.Exists(path) ? int.Parse(File.ReadAllText(path)) : 0;
	}

	public void Savefile (int best) {
		File.WriteAllText(path, best.ToString());
	}
}
