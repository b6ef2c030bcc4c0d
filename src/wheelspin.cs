/*
 * Spins the object about y with a step that grows one degree every frame.
 */
using UnityEngine;

[System.Serializable]
public class wheelspin : MonoBehaviour {

	private Transform thisTransform;
	public int rotationStep;
	
	public void Start () {
		thisTransform = transform;
		rotationStep = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		thisTransform.Rotate(new Vector3(0, rotationStep, 0));
		rotationStep++;
	}
}
