/*
 * Slides the object along z by 0.5 per frame and loads the menu after 400 seconds of fixed-step
 * time.
 */
using UnityEngine;

[System.Serializable]
public class zastavaskript : MonoBehaviour {
	
	private Transform thisTransform;
	
	public float secondscount;
	
	
	public void Start () {
		secondscount = 0;
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public void Update () {
		// Movement stops only when z is exactly -100; starting from z 0, that takes 200 frames.
		if (thisTransform.position.z != -100)
		{
			
			float newZ = thisTransform.position.z - 0.5f;
			Vector3 temp = thisTransform.position;
			temp.z = newZ;
			thisTransform.position = temp;
		}
		
		
		
		if (secondscount > 400) LoadMenu();			
	}
	
	public void LoadMenu(){
		Application.LoadLevel("menu");
	}
	
	public void FixedUpdate()
	{
		secondscount += 1*Time.fixedDeltaTime;
	}
}
