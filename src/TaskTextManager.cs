/*
 * Shows a level's task description in the attached GUIText, with the font sized to the screen
 * width.
 */
using UnityEngine;

public class TaskTextManager : MonoBehaviour {


	public static int levelnoForTask;

	void Start () {
		// This is integer division, so a 1280-pixel-wide screen gives font size 42.
		transform.GetComponent<GUIText>().fontSize = Screen.width/30;
		transform.GetComponent<GUIText>().text = "";
		// The level is fixed at 10 here, so this always shows the ring target and time limit for
		// level 10.
		ShowTask(10);
	}
	
	void Update () {
	
	}

	void ShowTask(int levelno)
	{
		// Levels 1 to 10 get a ring count and time limit, and 11 gets blank text. Any other number
		// leaves the text as it was, which is blank after Start.
		switch (levelno)
		{
		case 1: 
			{

				transform.GetComponent<GUIText>().text = "Task : \n Collect 4 RINGS . \n Time Limit : 1 Min 40";
				break;
			}		case 2: 
			{

				transform.GetComponent<GUIText>().text = "Task : \n Collect 4 RINGS . \n Time Limit : 1 Min 40";
				break;
			}		case 3: 
			{
				transform.GetComponent<GUIText>().text = "Task : \n Collect 5 RINGS . \n Time Limit : 2 Min";
				break;
			}		case 4: 
			{

				transform.GetComponent<GUIText>().text = "Task : \n Collect 5 RINGS . \n Time Limit : 2 Min 10 Sec";
				break;
			}		case 5: 
			{
				transform.GetComponent<GUIText>().text = "Task : \n Collect 7 RINGS \n Time Limit : 3 Min";
				break;
			}		case 6: 
			{

				transform.GetComponent<GUIText>().text = "Task : \n Collect 7 RINGS . \n Time Limit : 3 Min";
				break;
			}		case 7: 
			{
				transform.GetComponent<GUIText>().text = "Task : \n Collect 8 RINGS . \n Time Limit : 3 Min";
				break;
			}		case 8: 
			{
				transform.GetComponent<GUIText>().text = "Task : \n Collect 7 RINGS . \n Time Limit : 3 Min";
				break;
			}		case 9: 
			{
				transform.GetComponent<GUIText>().text = "Task : \n Collect 9 RINGS . \n Time Limit : 3 Min";
				break;
			}		case 10: 
			{
				transform.GetComponent<GUIText>().text = "Task : \n Collect 9 RINGS . \n Time Limit : 2 Min";
				break;
			}case 11: 
			{
				transform.GetComponent<GUIText>().text ="";
				break;
			}

		}
	}

}
