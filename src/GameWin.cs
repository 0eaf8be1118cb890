/*
 * Shows a win screen. On start it resumes normal time, adds the level score and a random bonus to
 * the saved total, scales each GUITexture from its 1280x800 layout size to the current screen, and
 * springs the panels into place. Each frame it checks for a click on the Home texture, which loads
 * the Menu scene.
 */
using UnityEngine;


public class GameWin : MonoBehaviour
{
	int CurrentLevel;
	int NextLevel;
	public GUITexture Title,Board,MGames,Share,LBoard,Achieve,Home;
	public GUIText ScoreText,TotalScore,BonusScore;


	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;

	int Bonus;
	void Start ()
	{

		Time.timeScale=1.0f;

		CurrentLevel = PlayerPrefs.GetInt("Level");
		NextLevel = CurrentLevel+1;

		// Integer Random.Range excludes the max, so the multiplier is 4 or 5; level 3 gives a
		// bonus of 120 or 150.
		Bonus = CurrentLevel *10 *Mathf.RoundToInt(UnityEngine.Random.Range(4,6));
		// Runs each time the scene starts, so loading this scene again adds the scores again.
		PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus)  );

		GuiTextureSizer(Board,844,433);
		GuiTextureSizer(Title,676,97);
		GuiTextureSizer(LBoard,84,83);
		GuiTextureSizer(Achieve,84,83);
		GuiTextureSizer(MGames,84,83);
		GuiTextureSizer(Share,84,83);
		GuiTextureSizer(Home,84,83);

		iTween.MoveTo(Board.gameObject,iTween.Hash("x",0.2f ,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject,iTween.Hash("x",0.25f ,"y",0.8f,"time",1.9,"delay",.1,"easetype","spring"));
		iTween.MoveTo(Home.gameObject,iTween.Hash("x",0.205f ,"y",0.2f,"time",1.9,"delay",.1,"easetype","spring"));
		iTween.MoveTo(MGames.gameObject,iTween.Hash("x",0.79f ,"y",0.2f,"time",1.9,"delay",.1,"easetype","spring"));
		iTween.MoveTo(Share.gameObject,iTween.Hash("x",0.65f ,"y",0.2f,"time",1.9,"delay",.1,"easetype","spring"));
		iTween.MoveTo(LBoard.gameObject,iTween.Hash("x",0.5f ,"y",0.2f,"time",1.9,"delay",.1,"easetype","spring"));
		iTween.MoveTo(Achieve.gameObject,iTween.Hash("x",0.35f ,"y",0.2f,"time",1.9,"delay",.1,"easetype","spring"));

	}



	void Update ()
	{
		InputActions();
	}
	void InputActions()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				NextLevel = NextLevel-1;
				Application.LoadLevel("Menu");
			}

		}

	}
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		// Keeps the texture's share of the screen: an 84x83 button on a 1920x1080 screen becomes
		// 126 by about 112 pixels.
		guitextureName.pixelInset = new Rect (0,0,Screen.width * (textureWidth / buildTexPageWidth) ,Screen.height * (textureHeight / buildTexPageHeight));
	}



}
