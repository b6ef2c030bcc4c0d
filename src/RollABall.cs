/*
 * Device tilt pushes the rigidbody, then the ball is turned by the distance it moved so that it
 * appears to roll.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[System.Serializable]
public class RollABall : MonoBehaviour {
	public Vector3 tilt;
	public float speed;
	private float circ;
	private Vector3 previousPosition;
	
	public RollABall()
	{
		tilt = Vector3.zero;
	}
	
	public void Start () {
		// The radius comes from the collider's x half-extent, so 0.5 gives a circumference near
		// 3.14.
		circ = Mathf.PI * 2 * collider.bounds.extents.x;
		previousPosition = transform.position;
	}
	
	public void Update () {
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		rigidbody.AddForce(tilt*speed*Time.deltaTime);
	}
	
	public void LateUpdate () {
		Vector3 distanceMoved = transform.position - previousPosition;
		// Swapping z with negated x gives the horizontal axis at right angles to the direction of
		// travel.
		distanceMoved = new Vector3(distanceMoved.z, 0, -distanceMoved.x);
		transform.Rotate(distanceMoved / circ * 360, Space.World);
		previousPosition = transform.position;
	}
}
