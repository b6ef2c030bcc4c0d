/*
 * At start, shows the saved best value on the "New Text" label, then reloads Level1 on the r key
 * or a touch on this GUI texture.
 */
using UnityEngine;

[System.Serializable]
public class restart : MonoBehaviour {

	public TextMesh label;
	public GameObject targetObject;
	public int saveStatus;
	public filesave save;
	
	public void Start () {
	
		save = new filesave();
		save.Start();
		
		saveStatus = save.Callbacksave();
		label = GameObject.Find("New Text").GetComponent(typeof(TextMesh)) as TextMesh;
		label.text = "PB " + saveStatus + " M";
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (Input.GetKey("r")) Application.LoadLevel("Level1");
	
		if (Input.touchCount>0)
		{
			Touch touch0 = Input.touches[0];
			 if (guiTexture.HitTest(touch0.position))
			{
				// A reload happens only on the frame the touch begins, so a held finger does not
				// set it off again.
				if (touch0.phase == TouchPhase.Began)
					{
						label.text = "Loading...";
						Application.LoadLevel("Level1");
					}  				
			}
		}
	
	}
}
