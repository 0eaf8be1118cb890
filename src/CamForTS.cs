/*
 * Each frame, eases the attached camera's position and rotation toward one of the Truck_CamPos
 * anchors. At_FirstTruck picks the anchor by index, and the P key resets it to index 0.
 */
using UnityEngine;

public class CamForTS : MonoBehaviour {

	public static CamForTS Instance = null;
	public GameObject[] Truck_CamPos;
	GameObject camPos;
	
	bool Is_Sart;
	public static int clickCount;

	void Awake()
	{
	}

	void Start () {
		// Instance is assigned in Start, so CamForTS.Instance is only available to callers after
		// this Start has run.
		Instance = this;
		camPos = Truck_CamPos[0];
	}
	
	// Update is called once per frame
	void Update () {

		HandCamera();

		if(Input.GetKeyDown(KeyCode.P))
		{
			camPos = Truck_CamPos[0];
		}
	}

	public void At_FirstTruck(int pos)
	{
		Is_Sart = true;
		camPos = Truck_CamPos[pos];
	}

	void HandCamera()
	{
		// The easing is scaled by frame time: each frame covers deltaTime*2 of the remaining gap,
		// about 1/30 at 60 fps. The target is offset 0.5 units along x from the anchor.
		transform.position = Vector3.Lerp(transform.position, new Vector3(camPos.transform.position.x +0.5f, camPos.transform.position.y, camPos.transform.position.z), Time.deltaTime * 2.0f);
		transform.rotation = Quaternion.Lerp(transform.rotation, camPos.transform.rotation, Time.deltaTime  * 2.0f);
	}

}
