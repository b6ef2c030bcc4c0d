/*
 * Loads the set scene while s is held, or when a touch begins on this object's GUI texture.
 */
using UnityEngine;

[System.Serializable]
public class setting : MonoBehaviour {

  public void Start () {
  
  }
	
	// Update is called once per frame
	public void Update () {
		if (Input.GetKey("s")) Application.LoadLevel("set");
		if (Input.touchCount>0)
  		{
  			// Only the first touch is checked.
  			Touch touch = Input.touches[0];
  			 if (guiTexture.HitTest(touch.position))
  			{
  				if (touch.phase == TouchPhase.Began)
  					Application.LoadLevel("set"); 		
  			}
  		}
	}
}
