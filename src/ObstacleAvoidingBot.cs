/*
 * Moves a bot toward negative z by a fixed step per frame and recycles it 150 units ahead into a
 * random lane once it falls more than 20 units behind moveforward's z. Forward raycasts then
 * choose between sidestepping, slowing and stopping.
 */
using System;
using UnityEngine;

[Serializable]
public class ObstacleAvoidingBot : MonoBehaviour
{
	private Transform thisTransform;

	public GameObject player;

	public int lane;

	public float pos;

	public float plpos;

	public Vector3 forward;

	public Vector3 left;

	public Vector3 right;

	public double speed;

	public ObstacleAvoidingBot()
	{
		forward = new Vector3(0, 0, -1);
		left = new Vector3(1, 0, 0);
		right = new Vector3(-1, 0, 0);
	}

	public void Start()
	{
		thisTransform = transform;
		player = GameObject.Find("Player");
		// This overrides any Inspector value. Afterwards speed is only ever set to 0.5 or 0, so it
		// never returns to 0.7.
		speed = 0.7f;
	}

	public void Update()
	{
		pos = thisTransform.position.z;
		plpos = moveforward.pos;
		// The step is speed units per frame and does not depend on frame time.
		double num = pos - speed;
		Vector3 position = thisTransform.position;
		position.z = (float)num;
		thisTransform.position = position;
		// The bot recycles when it is more than 20 units from plpos and plpos is lower in z. For
		// example, pos 5 and plpos -20 give z -145.
		if (!(Mathf.Abs(pos - plpos) <= 20f) && !(plpos >= pos))
		{
			float num3 = pos - 150f;
			Vector3 position2 = thisTransform.position;
			position2.z = num3;
			thisTransform.position = position2;
			// The int overload yields 0 to 2, giving x 0, 12 or -10.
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
		// An obstacle between 10 and 20 units ahead triggers a sidestep.
		if (Physics.Raycast(transform.position, forward, 20f) && !Physics.Raycast(transform.position, forward, 10f))
		{
			// The bot moves 1 unit per frame toward +x up to 14. Only if +x is blocked within 10
			// does it try -x down to -14.
			if (!Physics.Raycast(transform.position, left, 10))
			{
				if (!(thisTransform.position.x >= 14f))
				{
					float num9 = thisTransform.position.x + 1f;
					Vector3 position8 = thisTransform.position;
					position8.x = num9;
					thisTransform.position = position8;
				}
			}
			else if (!Physics.Raycast(transform.position, right, 10))
			{
				if (!(thisTransform.position.x <= -14f))
				{
					float num10 = thisTransform.position.x - 1f;
					Vector3 position10 = thisTransform.position;
					position10.x = num10;
					thisTransform.position = position10;
				}
			}
			else
			{
				// Both sides are blocked within 10 units, so the bot only slows.
				speed = 0.5f;
			}
		}
		else
		{
			// Within 10 units speed is cut to 0.5; within 1 unit the check below stops the bot.
			if (Physics.Raycast(transform.position, forward, 10) && !Physics.Raycast(transform.position, forward, 1))
			{
				speed = 0.5f;
				return;
			}
			if (Physics.Raycast(transform.position, forward, 1))
			{
				// Speed stays 0 until a later frame reaches one of the 0.5 assignments.
				speed = 0;
			}
		}
	}
}
