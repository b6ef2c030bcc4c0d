/*
 * Loads "Level1" on the first Update, so the scene holding this shows for only one frame.
 */
using System;
using UnityEngine;

[Serializable]
public class levelload : MonoBehaviour
{
	public levelload()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		Application.LoadLevel("Level1");
	}
}
