/*
 * Moves the object down z at a speed that rises by 0.001 per second each frame, and publishes its
 * z in the static pos that bots read. It leapfrogs two tunnel pieces ahead as they fall behind and
 * shows the distance covered. On any collision it stores the rounded distance in the static dst
 * and loads the "stats" scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class moveforward : MonoBehaviour
{
	public Transform targetTransform;

	public bool faceForward;

	private Transform thisTransform;

	public GameObject tunnel50;

	public GameObject tunnel100;

	public TextMesh distanceText;

	private double speed;

	[NonSerialized]
	public static object dst;

	[NonSerialized]
	public static float pos;

	public double dtme;

	public moveforward()
	{
	}

	public void Start()
	{
		thisTransform = transform;
		tunnel50 = GameObject.Find("tunnel50");
		tunnel100 = GameObject.Find("tunnel100");
		distanceText = (TextMesh)GameObject.Find("pt").GetComponent(typeof(TextMesh));
		speed = 1.0;
	}

	public void Update()
	{
		dtme = Time.deltaTime;
		pos = thisTransform.position.z;
		double num = pos - speed * dtme;
		Vector3 position = thisTransform.position;
		position.z = (float)num;
		thisTransform.position = position;
		// A tunnel 195 or more units behind moves 390 ahead. For example, a tunnel at 0 with pos
		// -195 goes to -390.
		if (Mathf.RoundToInt(tunnel50.transform.position.z - pos) >= 195)
		{
			float num3 = tunnel50.transform.position.z - 390f;
			Vector3 position2 = tunnel50.transform.position;
			position2.z = num3;
			tunnel50.transform.position = position2;
		}
		if (Mathf.RoundToInt(tunnel100.transform.position.z - pos) >= 195)
		{
			float num4 = tunnel100.transform.position.z - 390f;
			Vector3 position3 = tunnel100.transform.position;
			position3.z = num4;
			tunnel100.transform.position = position3;
		}
		speed += 0.001f * dtme;
		// Distance is |z| / 4, rounded, e.g. z -402 shows 101.
		distanceText.text = RuntimeServices.op_Addition("Distance - ", Mathf.RoundToInt(Mathf.Abs(pos) / 4f));
	}

	public void OnCollisionEnter()
	{
		Debug.Log("Hit Something");
		// dst holds a boxed int that distance and preres read in the next scene.
		dst = Mathf.RoundToInt(Mathf.Abs(pos) / 4f);
		Application.LoadLevel("stats");
	}
}
