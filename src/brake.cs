/// <summary>
/// Holding the down arrow moves the object toward positive z at half a unit per second, and it can
/// copy another transform's facing every frame.
/// </summary>
[System.Serializable]
public class brake : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform targetTransform;
    public bool faceForward;
    private UnityEngine.Transform thisTransform;
    public double dtme;
    public brake() {
    }
    public virtual void Start() => thisTransform = transform;
    public virtual void Update() {
        dtme = UnityEngine.Time.deltaTime;
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow)) {
            double newZ = thisTransform.position.z + 0.5f * dtme;
            UnityEngine.Vector3 position = thisTransform.position;
            position.z = (float)newZ;
            thisTransform.position = position;
        }
        // targetTransform must be assigned whenever faceForward is true.
        if (faceForward) thisTransform.forward = targetTransform.forward;
    }
}
