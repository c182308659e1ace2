/*
 * Holds the camera at a fixed offset from the target each frame, and can also turn it to face the
 * target.
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour {

    public Transform target;
    public bool lookAtTarget;
    public float height = 1f;
    public float distance = 3f;
    public float horizontalOffset = -2f;

	void Start () 
    {
	
	}
	
	void LateUpdate () 
    {
        if (lookAtTarget)
            transform.LookAt (target);

        // With the default values, a target at (0,0,0) puts the camera at (-2,1,-3).
        transform.position = new Vector3 (target.position.x + horizontalOffset, target.position.y + height, target.position.z - distance);
	}
}
