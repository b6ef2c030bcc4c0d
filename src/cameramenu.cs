/// <summary>
/// Every frame steps the object one unit toward negative z, ignoring frame time, and wraps it back
/// to z = -5 at -100, looping forever.
/// </summary>
[System.Serializable]
public class cameramenu : UnityEngine.MonoBehaviour {
    private UnityEngine.Transform thisTransform;
    public cameramenu() {
    }
    public virtual void Start() => thisTransform = transform;
    public virtual void Update() {
        float newZ = thisTransform.position.z - 1;
        UnityEngine.Vector3 position = thisTransform.position;
        position.z = newZ;
        thisTransform.position = position;
        // Starting from -5, this fires on the 95th frame.
        if (!(thisTransform.position.z > -100)) {
            UnityEngine.Vector3 resetPosition = thisTransform.position;
            resetPosition.z = -5;
            thisTransform.position = resetPosition;
        }
    }
}
