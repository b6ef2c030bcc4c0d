/*
 * Slides this object along x with the arrow keys at one unit per second, held near -14 to 14, and
 * can copy a target's facing each frame.
 */
using UnityEngine;

[System.Serializable]
public class steering : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;
    public double dtme;

    public void Start()
    {
        thisTransform = transform;
    }

    public void Update()
    {
        dtme = Time.deltaTime;
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Left raises x; the limit is checked before the step, so x can pass 14 by one frame's
            // movement.
            if (thisTransform.position.x < 14)
                thisTransform.position = new Vector3((float)(thisTransform.position.x + (1 * dtme)), thisTransform.position.y, thisTransform.position.z);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (thisTransform.position.x > -14)
                thisTransform.position = new Vector3((float)(thisTransform.position.x - (1 * dtme)), thisTransform.position.y, thisTransform.position.z);
        }
        // Needs targetTransform assigned whenever faceForward is on.
        if (faceForward)
            thisTransform.forward = targetTransform.forward;
    }
}
