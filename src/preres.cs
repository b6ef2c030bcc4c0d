/*
 * Pressing R reloads "Level1". The first touch on the GUITexture writes moveforward.dst into the
 * "dst" text, and any later touch reloads "Level1".
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class preres : MonoBehaviour
{
	public int stage;

	public TextMesh distanceText;

	public preres()
	{
	}

	public void Start()
	{
		stage = 0;
	}

	public void Update()
	{
		if (Input.GetKey(KeyCode.R))
		{
			Application.LoadLevel("Level1");
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				// stage only ever goes from 0 to 1, so every touch after the first restarts the
				// level.
				if (stage == 0)
				{
					distanceText = (TextMesh)GameObject.Find("dst").GetComponent(typeof(TextMesh));
					distanceText.text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("Distance traveled - ", moveforward.dst), " m"));
					stage++;
				}
				else
				{
					Application.LoadLevel("Level1");
				}
			}
		}
	}
}
