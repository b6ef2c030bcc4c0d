/*
 * Start switches to the "loading" scene and then calls Update, which loads the level name stored
 * by SetLevelName.
 */
using System;
using UnityEngine;

[Serializable]
public class loadscript : MonoBehaviour
{
	[NonSerialized]
	public static string level;

	public loadscript()
	{
	}

	public void Start()
	{
		Application.LoadLevel("loading");
		Update();
	}

	public void Update()
	{
		Application.LoadLevel(level);
	}

	/// <summary>
	/// The name is static, so it must be set before a loadscript instance starts.
	/// </summary>
	public static void SetLevelName(string n)
	{
		level = n;
	}
}
