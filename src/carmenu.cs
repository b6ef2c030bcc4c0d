/// <summary>
/// Every frame steps the object 0.1 units toward negative z, ignoring frame time, and wraps it back
/// to z = -5 once z is -100 or less.
/// </summary>
[System.Serializable]
public class carmenu : UnityEngine.MonoBehaviour {
    private UnityEngine.Transform thisTransform;
    public carmenu() {
    }
    public virtual void Start() => thisTransform = transform;
    public virtual void Update() {
        float newZ = thisTransform.position.z - 0.1f;
        UnityEngine.Vector3 position = thisTransform.position;
        position.z = newZ;
        thisTransform.position = position;
        // Starting from -5, one loop takes roughly 950 frames.
        if (thisTransform.position.z <= -100) {
            UnityEngine.Vector3 resetPosition = thisTransform.position;
            resetPosition.z = -5;
            thisTransform.position = resetPosition;
        }
    }
}
