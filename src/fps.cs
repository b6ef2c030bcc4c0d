/*
 * Counts frames in Update, and every updateInterval seconds of real time turns the count into
 * frames per second. OnGUI draws that value with two decimals.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
	public float updateInterval;

	private double lastInterval;

	private int frames;

	private float framesPerSecond;

	public fps()
	{
		updateInterval = 0.5f;
	}

	public void Start()
	{
		// Real time keeps running when timeScale is 0, so the reading still updates during a
		// pause.
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public void OnGUI()
	{
		GUILayout.Label(RuntimeServices.op_Addition("", framesPerSecond.ToString("f2")), new GUILayoutOption[0]);
	}

	public void Update()
	{
		frames++;
		double num = Time.realtimeSinceStartup;
		if (!(num <= lastInterval + updateInterval))
		{
			// For example, 30 frames over 0.52 seconds give about 57.69.
			framesPerSecond = (float)(frames / (num - lastInterval));
			frames = 0;
			lastInterval = num;
		}
	}
}
