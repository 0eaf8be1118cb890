/*
 * Runs one level. Start resets the shared kill counter and completion flag, takes the level number
 * from the scene name, stores it in the Level preference that the player script reads, and sizes
 * the end board. Update watches TargetsFinished, which enemies raise as they die; once it reaches
 * LevelTarget without a failure it schedules FinishLevel, which freezes time, unlocks the next
 * level and loads LevelComplete. OnGUI refreshes the kill and score text on every GUI pass.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public int LevelTarget;
	public static int CurrentLevel;
	public static int TargetsFinished;





	public GUIText ScoreHUD;
	public GUIText CounterText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;

	public GameObject WishBoard;
	public  GameObject Controlls;

	/// <summary>
	/// Static copy of LevelTarget that the player script puts into its task text.
	/// </summary>
	public static int TargetRef;	float buildTexPageWidth  = 1280;
	float buildTexPageHeight = 800;
	/// <summary>
	/// The player script reads this to block death once the target is reached.
	/// </summary>
	public static bool LevelCompleted;
	// Use this for initialization
	void Start () 
	{
		
		if(AdsManager.Instance){
			AdsManager.Instance.SetStatus( ReachedPage.InGame, 0);
		}
		GPlusButtonHandler.Instance.Hide ();

		AudioSource.PlayClipAtPoint(Resources.Load("INSTRUCTION PAGE_B4PLAY AREA")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);

		TargetRef = LevelTarget;

		CounterText = GameObject.Find("CounterText").GetComponent<GUIText>();
		// Time may still be frozen from a paused earlier scene, so it is restarted here.
		Time.timeScale =1;
		WishBoard.gameObject.SetActive(false);
		// Static values survive scene loads, so they are reset for each level.
		TargetsFinished=0;
		LevelCompleted = false;
		AssignCurrentLevel();
		PlayerPrefs.SetInt("Level",CurrentLevel);
		Controlls = GameObject.Find("Controlls");

		GuiTextureSizer (CongratsBoard, 842f, 433f);
		GuiTextureSizer (NextButton, 84f, 83f);
		ScoreHUD = GameObject.Find("ScoreHUD").GetComponent<GUIText>();
		CongratsBoard.transform.position=new Vector3(0.2f,0.2f,0f);
		NextButton.transform.position=new Vector3(0.5f,0.2f,1f);

		
		ScoreHUD.fontSize =Mathf.RoundToInt (Screen.width*0.015f);
		CounterText.fontSize = Mathf.RoundToInt (Screen.width*0.015f);
	}
	
	// Update is called once per frame
	void Update () {
		
		// The check repeats every frame while the target is met, and each pass schedules another
		// FinishLevel one second out.
		if(TargetsFinished >= LevelTarget && !TimeManager.LevelFailed)
		{

			Invoke("FinishLevel",1f);
			LevelCompleted=true;
			Debug.Log("Level Complete" + TargetsFinished +" "+LevelTarget);
			
		}
		
		
		InputActions();
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition) && LevelCompleted)
			{
				Time.timeScale=1;
				Application.LoadLevel("LevelComplete");
				
			}
		}
	}
	
	void AssignCurrentLevel()
	{
		string loadedlevel = Application.loadedLevelName;
		// Takes everything after the first five characters of the scene name, so 'Level12' gives
		// 12; a shorter name makes Substring throw, and a non-digit makes int.Parse throw.
		string finalCharacter=loadedlevel.Substring(5);
		CurrentLevel =int.Parse(finalCharacter);
		Debug.Log("Curr Level Is _" + CurrentLevel);
	}
	
	void FinishLevel()
	{
		Time.timeScale =0;
		Controlls.gameObject.SetActive(false);
		// Only ever raises LevelsUnlocked, so finishing level 2 while 5 are unlocked leaves it at
		// 5.
		if((CurrentLevel + 1) > PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt("LevelsUnlocked",CurrentLevel +1);
		}
		Application.LoadLevel("LevelComplete");

	}
	
	void OnGUI()
	{
		// With 3 kills out of 5 this shows 'Kills :3/5'.
		string CounterString="Kills :" + TargetsFinished.ToString() +"/"+ LevelTarget.ToString();
		CounterText.text=CounterString;
		ScoreHUD.text ="Score:"+ PlayerPrefs.GetInt("LevelScore").ToString();
	}
	
	
	
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
		guitextureName.pixelInset = new Rect (0, 0,
		                                      Screen.width * (textureWidth / buildTexPageWidth), 
		                                      Screen.height * (textureHeight / buildTexPageHeight));
	}
	
}
