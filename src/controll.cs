/*
 * For the first 14 frames after Start, moves the object one fixed step per frame chosen by
 * laneChoice. 1 moves it -2 in z, 2 moves it +0.5 in z, and 3 and 4 move it -1 or +1 in x within
 * ±14.
 */
using System;
using UnityEngine;

[Serializable]
public class controll : MonoBehaviour
{
	private Transform thisTransform;

	public int stepCount;

	public int laneChoice;

	public controll()
	{
	}

	public void Start()
	{
		thisTransform = transform;
		stepCount = 0;
	}

	public void Update()
	{
		// stepCount advances even when laneChoice matches no case, so the window always ends after
		// 14 frames. laneChoice 1, for example, totals -28 in z.
		if (stepCount < 14)
		{
			if (laneChoice == 1)
			{
				float num2 = thisTransform.position.z - 2;
				Vector3 position = thisTransform.position;
				position.z = num2;
				thisTransform.position = position;
			}
			else if (laneChoice == 2)
			{
				float num3 = thisTransform.position.z + 0.5f;
				Vector3 position2 = thisTransform.position;
				position2.z = num3;
				thisTransform.position = position2;
			}
			else if (laneChoice == 3)
			{
				if (!(thisTransform.position.x <= -14))
				{
					float num4 = thisTransform.position.x - 1;
					Vector3 position3 = thisTransform.position;
					position3.x = num4;
					thisTransform.position = position3;
				}
			}
			else if (laneChoice == 4 && !(thisTransform.position.x >= 14))
			{
				float num5 = thisTransform.position.x + 1;
				Vector3 position4 = thisTransform.position;
				position4.x = num5;
				thisTransform.position = position4;
			}
			stepCount++;
		}
	}
}
