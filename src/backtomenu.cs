/*
 * Loads the "menu" scene when Escape is held or when a touch begins on this object's GUITexture.
 * Only the first touch is checked.
 */
using System;
using UnityEngine;

[Serializable]
public class backtomenu : MonoBehaviour
{
	public backtomenu()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				Application.LoadLevel("menu");
			}
		}
	}
}
