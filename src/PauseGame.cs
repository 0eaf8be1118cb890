/*
 * Runs the in-game pause menu. Each frame it checks for a left click on the pause icon or on the
 * menu buttons, then toggles the menu objects, the control overlay and the health bar group.
 * Time.timeScale doubles as the paused flag: it is set to 0 on pause, and Resume, Home and Restart
 * each check it before acting. Start must run first, because it looks up the pause icon and the
 * controls by scene object name and sizes every texture.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
	public GUITexture PauseHUD;
	public GUITexture Resume;
	public GUITexture Restart;
	public GUITexture HomePause;
	public GUITexture PauseBoard;
	public GUITexture PauseTitle;
    public GUITexture PauseStrip;
	GameObject Controlls;
	public GUITexture joysticGui;
	public GUITexture JumpButton;
	GameObject AllHUDObjs;

	void Start ()
	{
		// These Find lookups replace any inspector value, so the scene needs objects with exactly
		// these names, or the chained GetComponent call fails on a null reference.
		PauseHUD = GameObject.Find("PauseHUD").GetComponent<GUITexture>();
		joysticGui = GameObject.Find("Navigation").GetComponent<GUITexture>();
		JumpButton = GameObject.Find("AttackButn").GetComponent<GUITexture>();
		AllHUDObjs = GameObject.Find("HealthBarObjs");
		GuiTextureSizer(PauseHUD,70f,51f);
		GuiTextureSizer(Resume,84f,84f);
		GuiTextureSizer(Restart,90f,84f);
		GuiTextureSizer(HomePause,84f,84f);
		GuiTextureSizer(PauseBoard,720,379);
		GuiTextureSizer(PauseTitle,228f,40f);
        GuiTextureSizer(PauseStrip, 720, 65f);
        Controlls = GameObject.Find("Controlls");
		HidePauseScreen();
	}
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void Update ()
	{
		InputActions();
	}

	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{

			// Pausing is refused once the level is complete, or while an object named TaskClose
			// exists in the scene.
			if(PauseHUD.GetScreenRect().Contains(Input.mousePosition) && GameManager.LevelCompleted==false && GameObject.Find("TaskClose")== null)
			{
				ShowPauseScreen();
				HideHUD();
				joysticGui.enabled=false;
				Time.timeScale = 0;
			}

			// The branches run in order on the same click, so a timeScale change made by an
			// earlier branch is already visible to the later ones.
			if(Resume.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 0)
			{
				HidePauseScreen();
				ShowHUD();
				joysticGui.enabled=true;
				Time.timeScale = 1;
			}
			if(HomePause.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 0)
			{
				// timeScale is global and carries over to the next scene, so it is put back to 1
				// before leaving.
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
			}
			if(Restart.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 0)
			{
				Time.timeScale = 1;
				HidePauseScreen();
				Application.LoadLevel(Application.loadedLevel);
			}
					
		}
	}

	void HidePauseScreen()
	{
		Resume.gameObject.SetActive(false);
		Restart.gameObject.SetActive(false);
		HomePause.gameObject.SetActive(false);
		PauseBoard.gameObject.SetActive(false);
		PauseTitle.gameObject.SetActive(false);
        PauseStrip.gameObject.SetActive(false);
    }

	void ShowPauseScreen()
	{
		Resume.gameObject.SetActive(true);
		Restart.gameObject.SetActive(true);
		HomePause.gameObject.SetActive(true);
		PauseBoard.gameObject.SetActive(true);
		PauseTitle.gameObject.SetActive(true);
        PauseStrip.gameObject.SetActive(true);
    }

	void HideHUD()
	{
		joysticGui.enabled=false;
		JumpButton.enabled=false;
		AllHUDObjs.SetActive(false);
	}

	void ShowHUD()
	{
		joysticGui.enabled=true;
		JumpButton.enabled=true;
		AllHUDObjs.SetActive(true);
	}

	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Scales a size given for a 1280x800 layout to the current screen. For example, 70x51 on a
		// 1920x1080 screen becomes 105 by 68.85 pixels, anchored at the inset origin.
		float WWidth = Screen.width * (textureWidth / buildTexPageWidth);
		float WHeight = Screen.height * (textureHeight / buildTexPageHeight);
		guitextureName.pixelInset = new Rect (0, 0, WWidth, WHeight);
	}
}
