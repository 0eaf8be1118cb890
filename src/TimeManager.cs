/*
 * Runs the level countdown. ResetTimer loads a budget in seconds for the level stored in
 * PlayerPrefs. OnGUI lowers that budget and formats it as minutes and seconds into the TimerText
 * label and the static text field. When the budget reaches zero, counting stops and, unless the
 * level is completed, the LevelFail scene loads. The timer state lives in static fields, which are
 * reachable without the instance.
 */
using UnityEngine;
using System;
public class TimeManager : MonoBehaviour 
{
	public GUISkin TimeSkin;
	private GUIStyle myStyle = new GUIStyle();
	private GameObject GameM;
	private GUIText TimerText;
	public static bool LevelFailed;
	public static bool isnotReset = true;
	public static TimeManager instance;
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	private int countDownSeconds;
	public static string text;
	private Font myFont;
	private bool start;
	private float timePos;
	public static float guiTime;
	bool timerfalse;
	void Start() {
			LevelFailed = false;
	   instance = this;
	   ResetTimer();
		ControlFontSize(TimeSkin);
	    GameM = GameObject.Find("GameManager");
		TimerText=GameObject.Find("TimerText").GetComponent<GUIText>();
		TimerText.fontSize = Mathf.RoundToInt(Screen.width*.015f);
	}
	
	void Update() 
	{
	}

	public static void ResetTimer()
	{
		startTime = Time.time;
		
		// An unlisted level leaves guiTime at whatever value the static field already held.
		switch(PlayerPrefs.GetInt("Level"))
		{
		case 1:
			{
				guiTime = 60f;
				break;
			}		
		case 2: 
			{
				guiTime = 70f;
				break;
			}		
		case 3: 
			{
				guiTime =  90f;
				break;
			}		
		case 4: 
			{
				guiTime =  100f;
				break;
			}		
		case 5: 
			{
				guiTime =  100f;
				break;
			}		
		case 6: 
			{
				guiTime = 150f;
				break;
			}		
		case 7: 
			{
				guiTime = 150f;
				break;
			}		
		case 8: 
			{
				guiTime = 160f;
				break;
			}		
		case 9: 
			{
				guiTime = 170f;
				break;
			}		
		case 10: 
			{
				guiTime = 150f;
				break;
			}		
		case 11: 
			{
				guiTime = 200f;
				break;
			}
		case 12: 
			{
				guiTime = 200f;
				break;
			}
		case 13: 
			{
				guiTime = 200f;
				break;
			}
		case 14: 
			{
				guiTime = 210f;
				break;
			}
		case 15: 
			{
				guiTime = 220f;
				break;
			}
		default: 
			{
				break;
			}
		}
		
		

		
	}
	private void IncreaseTime()
	{
		guiTime = guiTime + 10;
	}
	
	public string GetTime() {
		return text;
	}
	
	public float GetTimeFloat() {
		return guiTime;
	}
	
	private void TimerFalse()
	{
		timerfalse = true;
	}
	
	void OnGUI() {
		GUI.skin = TimeSkin;
		
		// Counting pauses while HelpShowing holds the string true, and ends once timerfalse is
		// set.
		if(!timerfalse && PlayerPrefs.GetString("HelpShowing") != "true") 
		{
		// Counts down at half real time, once a frame on the repaint event, so a 60 s budget lasts
		// about 120 s of real time.
		if(Event.current.type == EventType.Repaint)
			guiTime -=Time.deltaTime / 2;
		// countDownSeconds stays 0, so restSeconds is minus guiTime. With guiTime at 75.3,
		// restSeconds is -75.3 and rounds up to -75; Math.Abs turns -75 % 60 and -75 / 60 into 15
		// and 1, giving Time 01:15.
		restSeconds = countDownSeconds-guiTime;
		
		if(restSeconds == 60)
		{
			Debug.Log("One Minute Left");
		}
		
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		displayMinutes = Math.Abs(roundedRestSeconds / 60);
		GUI.color = Color.white;
		text = "Time " + string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		GUI.skin.label.fontSize = 18;
		TimerText.text = text;
		// Clamps everything to zero and sets timerfalse, so later frames skip the countdown block
		// entirely.
		if (guiTime <= 0) {
			countDownSeconds = 0;
			restSeconds = 0;
			guiTime=0;
			timerfalse = true;
			PlayerPrefs.SetInt("Attack",0);
		}
		}
		// This check sits outside the countdown block, so it still runs after the timer has
		// stopped, on every GUI event.
		if(guiTime <=0 && GameManager.LevelCompleted==false)
		{
				LevelFailed = true;
				Application.LoadLevel("LevelFail");
		}
		
		

		
	}
	void ControlFontSize(GUISkin gSkin)
	{
		if(Screen.width<=1024)
		{
		}
	}
}
