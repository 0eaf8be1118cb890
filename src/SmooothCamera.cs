using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmooothCamera : MonoBehaviour {
	private GameObject PlayerCroc;
	private string selectedCroc;
	public Transform PlayerPos;
	public GameObject croc1;
	public GameObject croc2;
	public GameObject croc3;
	public GameObject croc4;
	public GameObject croc5;
	
	
	public Transform target;
	public Transform target2;
	
	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Use this for initialization
	void Start () {
	// Reads the crocodile chosen on the selection screen; target and target2 must exist in the
	// scene under these names.
	selectedCroc = CrocodileSelect.SelectedCroc;
		target = GameObject.Find("CamLookAt").transform;
		target2 = GameObject.Find("NewCamPos").transform;
	}
	
	void LateUpdate () {
		if(!target)
			return;
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Puts the camera distance units behind the target along its damped heading, e.g. with
		// heading 0 and distance 10 the camera sits at -10 on z.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		// Always look at the target
		transform.LookAt (target);
	}
}
