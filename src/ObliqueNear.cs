using UnityEngine;
using System;

[System.Serializable]
public class ObliqueNear : MonoBehaviour {

	
	public Transform plane;
	
	//Calculates an oblique projection matrix whose near plane is the given clip plane
	public Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane) {
		// q is the frustum corner opposite the clip plane, taken back into camera space.
		Vector4 q = projection.inverse * new Vector4 (
			Mathf.Sign (clipPlane.x),
			Mathf.Sign (clipPlane.y),
			1.0f,
			1.0f
		);
		// Scaling so that dot(c, q) is 2 keeps corner q on the far plane after the near plane is
		// replaced.
		Vector4 c = clipPlane * (2.0F / (Vector4.Dot (clipPlane, q)));
		// third row = clip plane - fourth row
		projection[2] = c.x - projection[3];
		// The Matrix4x4 indexer is column-major, so 2, 6, 10 and 14 are the third row.
		projection[6] = c.y - projection[7];
		projection[10] = c.z - projection[11];
		projection[14] = c.w - projection[15];

		return projection;
	}

	public void OnPreCull () {
		Matrix4x4 projection = camera.projectionMatrix;
		Matrix4x4 view = camera.worldToCameraMatrix;
		
		//Transform clip plane to camera space
		Vector3 clipPoint = view.MultiplyPoint(plane.position);
		Vector3 clipNormal = view.MultiplyVector(-Vector3.up);
		clipNormal.Normalize();
		Vector4 clipPlane = clipNormal;
		// Setting w to -n·p puts plane.position on the plane.
		clipPlane.w = -Vector3.Dot(clipNormal, clipPoint);
		
		//Apply oblique matrix
		camera.projectionMatrix = CalculateObliqueMatrix (projection, clipPlane);
	}
}
