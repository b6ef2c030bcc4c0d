/*
 * Drives a bot toward negative z at a speed scaled by frame time, and reads the z that moveforward
 * publishes each frame. When the bot falls more than 20 units behind that z, it jumps botspawn
 * units further ahead into a random lane. Three forward raycasts, from its centre and from 2 units
 * to each side, then decide the frame's response. A clear path between 15 and 100 units ahead
 * makes it steer sideways, a closer obstacle slows it, and an obstacle within 5 units stops it.
 * With nothing within 5 units it ramps back up toward the speed it started with.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoRunnerBot : MonoBehaviour
{
	private Transform thisTransform;

	public GameObject player;

	public int botspawn;

	public int lane;

	public float pos;

	public float plpos;

	public Vector3 forward;

	public Vector3 left;

	public Vector3 right;

	public double speed;

	public double savespeed;

	public double dtme;

	public Vector3 botpos;

	public Vector3 botposleft;

	public Vector3 botposright;

	/// <summary>
	/// Forward is -z, the direction the bot travels. Left is +x and right is -x.
	/// </summary>
	public AutoRunnerBot()
	{
		forward = new Vector3(0, 0, -1);
		left = new Vector3(1, 0, 0);
		right = new Vector3(-1, 0, 0);
	}

	public void Start()
	{
		thisTransform = transform;
		player = GameObject.Find("Player");
		// savespeed keeps the Inspector speed so the recovery branch at the end of Update has a
		// target to climb back to.
		savespeed = speed;
	}

	public void Update()
	{
		dtme = Time.deltaTime;
		botpos = transform.position;
		// Side probes sit 2 units either way along x, so the three rays cover the bot's width.
		botposleft = botpos + 2 * left;
		botposright = botpos + 2 * right;
		pos = botpos.z;
		plpos = moveforward.pos;
		// The step is speed per second times frame time, e.g. speed 10 and dtme 0.02 move z down
		// by 0.2.
		double num = pos - speed * dtme;
		Vector3 position = thisTransform.position;
		position.z = (float)num;
		thisTransform.position = position;
		// The bot recycles only when it is more than 20 units from plpos and plpos is lower in z.
		// For example, with pos 0 and plpos -25 it jumps to -botspawn.
		if (!(Mathf.Abs(pos - plpos) <= 20f) && !(plpos >= pos))
		{
			// This uses pos, the z read before this frame's move, so the step just applied is
			// overwritten.
			float num3 = pos - botspawn;
			Vector3 position2 = thisTransform.position;
			position2.z = num3;
			thisTransform.position = position2;
			// With int arguments Random.Range returns 0, 1 or 2, which map to x 0, 12 and -10.
			lane = Mathf.FloorToInt(UnityEngine.Random.Range(0, 3));
			switch (lane)
			{
			case 0:
				int num4 = 0;
				Vector3 position5 = thisTransform.position;
				position5.x = num4;
				thisTransform.position = position5;
				break;
			case 1:
				int num6 = 12;
				Vector3 position7 = thisTransform.position;
				position7.x = num6;
				thisTransform.position = position7;
				break;
			case 2:
				int num8 = -10;
				Vector3 position9 = thisTransform.position;
				position9.x = num8;
				thisTransform.position = position9;
				break;
			default:
			{
				int num5 = 0;
				Vector3 position6 = thisTransform.position;
				position6.x = num5;
				thisTransform.position = position6;
				break;
			}
			}
		}
		// Steering happens when any probe sees a hit within 100 but none within 15 on that same
		// probe.
		if ((Physics.Raycast(botpos, forward, 100) && !Physics.Raycast(botpos, forward, 15)) || ((Physics.Raycast(botposleft, forward, 100) && !Physics.Raycast(botposleft, forward, 15)) || (Physics.Raycast(botposright, forward, 100) && !Physics.Raycast(botposright, forward, 15))))
		{
			// The bot tries +x first, drifting 0.1 units per second and not beyond x 14. Only if
			// +x is blocked within 15 does it try -x, down to -14.
			if (!Physics.Raycast(botpos, left, 15))
			{
				if (!(botpos.x >= 14f))
				{
					double num9 = botpos.x + 0.1f * dtme;
					Vector3 position8 = thisTransform.position;
					position8.x = (float)num9;
					thisTransform.position = position8;
				}
			}
			else if (!Physics.Raycast(botpos, right, 15))
			{
				if (!(botpos.x <= -14f))
				{
					double num10 = botpos.x - 0.1f * dtme;
					Vector3 position10 = thisTransform.position;
					position10.x = (float)num10;
					thisTransform.position = position10;
				}
			}
			else
			{
				// With both sides blocked, speed becomes 0.5 times this frame's dtme rather than a
				// fixed value, e.g. 0.01 at dtme 0.02.
				speed = 0.5f * dtme;
			}
		}
		else if ((Physics.Raycast(botpos, forward, 15) || Physics.Raycast(botposleft, forward, 15) || Physics.Raycast(botposright, forward, 15)) && !(Physics.Raycast(botpos, forward, 5) || Physics.Raycast(botposleft, forward, 5) || Physics.Raycast(botposright, forward, 5)))
		{
			// Some probe hits within 15 but none within 5, so the bot slows.
			speed = 0.5f * dtme;
		}
		else
		{
			// With nothing within 5 units, speed climbs by 0.1 per frame while below savespeed. It
			// can end up to 0.1 above savespeed.
			if (!Physics.Raycast(botpos, forward, 5) && !Physics.Raycast(botposleft, forward, 5) && !Physics.Raycast(botposright, forward, 5))
			{
				if (!(speed >= savespeed))
				{
					speed += 0.1f;
				}
				return;
			}
			// Something lies within 5 units of some probe, so the bot halts until the path clears.
			speed = 0;
		}
	}
}
