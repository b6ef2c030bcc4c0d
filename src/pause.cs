/*
 * Toggles between running and frozen time on P or on a touch that begins on the attached
 * GUITexture. On each toggle it swaps the texture shown on the assigned guiTexture field.
 */
using System;
using UnityEngine;

[Serializable]
public class pause : MonoBehaviour
{
	public Texture2D pauseon;

	public Texture2D pauseoff;

	public GameObject pauseTarget;

	/// <summary>
	/// This field hides the inherited guiTexture. The texture swaps use this field, while the touch
	/// hit test uses base.guiTexture.
	/// </summary>
	public new GUITexture guiTexture;

	public bool isPaused;

	public int savedTimeScale;

	public pause()
	{
	}

	public void Start()
	{
		// The cast to int truncates, so a starting timeScale of 0.5 would be restored as 0.
		savedTimeScale = (int)Time.timeScale;
		// true here marks the running state, so the next toggle freezes time.
		isPaused = true;
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.P))
		{
			if (isPaused)
			{
				guiTexture.texture = pauseon;
				Time.timeScale = 0;
				isPaused = false;
			}
			else
			{
				guiTexture.texture = pauseoff;
				Time.timeScale = savedTimeScale;
				isPaused = true;
			}
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began && base.guiTexture.HitTest(touch.position))
			{
				if (isPaused)
				{
					guiTexture.texture = pauseon;
					Time.timeScale = 0;
					isPaused = false;
				}
				else
				{
					guiTexture.texture = pauseoff;
					Time.timeScale = savedTimeScale;
					isPaused = true;
				}
			}
		}
	}
}
