/// <summary>
/// While the up arrow is held, slides this object toward negative z at two units per second.
/// </summary>
[System.Serializable]
public class accel : UnityEngine.MonoBehaviour {
    private UnityEngine.Transform thisTransform;
    public accel() {
    }
    public virtual void Start() => thisTransform = transform;
    public virtual void Update() {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow)) {
            float newZ = thisTransform.position.z - 2 * UnityEngine.Time.deltaTime;
            // Position is copied, edited and reassigned because a Transform's position is returned
            // by value.
            UnityEngine.Vector3 position = thisTransform.position;
            position.z = newZ;
            thisTransform.position = position;
        }
    }
}
