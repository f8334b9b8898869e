using UnityEngine;

public class SimpleSmoothFollow : MonoBehaviour {

    // The target we are following
	public Transform target;
    // The distance in the x-z plane to the target
	public float distance = 6.0f;
    // the height we want the camera to be above the target
	public float height = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;


	// Use this for initialization
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {


	}
	
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, which keeps the camera from lagging a
	/// frame behind it.
	/// </summary>
	void LateUpdate () {



        if(target != null)
        {
            // Calculate the current rotation angles
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;
    
            var currentRotationAngle = transform.eulerAngles.y;
            var currentHeight = transform.position.y;
    
            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
    
            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
    
            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
    
            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // This offsets the camera against the damped yaw, so the camera swings behind the
            // target gradually instead of snapping.
            transform.position -= currentRotation * Vector3.forward * distance;
    
            // Set the height of the camera
            transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
    
            // Always look at the target
            transform.LookAt(target);
    
       
        }
	}

}
