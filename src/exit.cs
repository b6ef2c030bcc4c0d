/*
 * Quits the application when Escape is held or when a touch begins on this object's GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class exit : MonoBehaviour
{
	public exit()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				Application.Quit();
			}
		}
	}
}
