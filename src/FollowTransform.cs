/*
 * Each frame, copies the target's position onto this object, and also copies its forward direction
 * when faceForward is set.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

	public Transform targetTransform;
	public bool faceForward;
	
	private Transform thisTransform;
	
	public void Start () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public void Update () {
		thisTransform.position = targetTransform.position;
		
		if(faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
