/*
 * Shows the last run's distance and the best distance. Start reads the stored maximum through
 * filesave and replaces it when the run stored in moveforward.dst is higher. Update then counts a
 * displayed value up toward the run distance.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class distance : MonoBehaviour
{
	public int dst;

	public int maxDistance;

	public TextMesh traveledText;

	public TextMesh maxDistanceText;

	public int displayedDistance;

	public filesave save;

	public distance()
	{
	}

	public void Start()
	{
		save = new filesave();
		save.Start();
		maxDistance = save.Callbacksave();
		// moveforward.dst is a boxed object written when the player collides, so it is unboxed
		// here.
		dst = RuntimeServices.UnboxInt32(moveforward.dst);
		if (maxDistance < dst)
		{
			maxDistance = dst;
			save.Savefile(maxDistance);
		}
		traveledText = (TextMesh)GameObject.Find("dst").GetComponent(typeof(TextMesh));
		maxDistanceText = (TextMesh)GameObject.Find("mdst").GetComponent(typeof(TextMesh));
		displayedDistance = 0;
	}

	public void Update()
	{
		if (displayedDistance <= dst)
		{
			traveledText.text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("Distance traveled - ", displayedDistance), " m"));
		}
		// Steps shrink as the counter nears dst. For dst 2345 it goes 1000, 2000, 2100, 2200,
		// 2300, 2310 … 2340, then 2341 … 2345. The text stops changing once the counter passes
		// dst.
		if (displayedDistance < dst - 1000)
		{
			displayedDistance += 1000;
		}
		else if (displayedDistance < dst - 100)
		{
			displayedDistance += 100;
		}
		else if (displayedDistance < dst - 10)
		{
			displayedDistance += 10;
		}
		else
		{
			displayedDistance++;
		}
		maxDistanceText.text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("Max distance - ", maxDistance), " m"));
	}
}
