/*
 * Moves the object 0.5 units toward negative z every frame, not scaled by frame time. Once the
 * Player object is lower in z by more than 20 units, the bot jumps 200 units further down z and
 * takes a random x lane.
 */
using System;
using UnityEngine;

[Serializable]
public class ChaserBotCautious : MonoBehaviour
{
	private Transform thisTransform;

	public GameObject player;

	public int lane;

	public ChaserBotCautious()
	{
	}

	public void Start()
	{
		thisTransform = transform;
		player = GameObject.Find("Player");
	}

	public void Update()
	{
		float num = thisTransform.position.z - 0.5f;
		Vector3 position = thisTransform.position;
		position.z = num;
		thisTransform.position = position;
		// The bot stays put unless the gap exceeds 20 and the player's z is the lower one. For
		// example, bot z 10 and player z -15 send the bot to -190.
		if (!(Mathf.Abs(thisTransform.position.z - player.transform.position.z) > 20f) || player.transform.position.z >= thisTransform.position.z)
		{
			return;
		}
		float num3 = thisTransform.position.z - 200f;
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
}
