/*
 * Runs a carousel of 15 levels. Next and Prev clicks step an index, and Update clamps it to 1..15
 * and eases this object toward the matching anchor in L. When the index passes the saved
 * LevelsUnlocked count, Continue fades and the lock shows. A click on the hidden selector starts
 * an unlocked level through the Loading scene, and Back loads CrocsSelectD the same way.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public GUITexture NextButton,PrevButton,Continue,HiddenSelector,Title,Back,Strip;

	int CurrentIndex;
	public Transform[] L = new Transform[15];

	public Transform CamPos;
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	Color FadeColor;

	public GUITexture LevelLock;


	void Start ()
	{
		
		GuiTextureSizer(PrevButton,90,71);
		GuiTextureSizer(NextButton,90,71);
		GuiTextureSizer(Continue,381,82);
		GuiTextureSizer(LevelLock,112,135.8f);
		
		GuiTextureSizer(HiddenSelector,800,512);
		GuiTextureSizer(Title,550,50);
		GuiTextureSizer(Back,90,71);
		GuiTextureSizer(Strip,1756,90);

		// Makes sure level 1 is unlocked on a fresh save.
		if(PlayerPrefs.GetInt("LevelsUnlocked")<=0){
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}

		FadeColor = Continue.color;
	}

	void Update ()
	{
		InputActions();
		// Clamping runs after input, so an index of 0 at start or 16 after a click becomes 1 or 15
		// before L is indexed.
		if(CurrentIndex > 15){
			CurrentIndex =15;
		}
		if(CurrentIndex<=0){
			CurrentIndex=1;
		}

		if(CurrentIndex == 15 ){
			NextButton.enabled = false;
		}else{
			NextButton.enabled = true;
		}
		if(CurrentIndex == 1 ){
			PrevButton.enabled = false;
		}else{
			PrevButton.enabled = true;
		}
		if(CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked")){
			LevelLock.enabled = false;
			FadeColor.a = 0.5f;
			Continue.color = FadeColor;

		}else{
			LevelLock.enabled = true;
			FadeColor.a = 0.2f;
			Continue.color = FadeColor;
		}



		// Moves 5*deltaTime of the remaining gap each frame, about 8% at 60 fps, an ease-out that
		// slows as it nears the anchor.
		transform.position = Vector3.Lerp(transform.position,L[CurrentIndex-1].position,5.0f*Time.deltaTime);

		Debug.Log(CurrentIndex-1);

	}

	void InputActions()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex ++ ;
			}
			if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex --;
			}

			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition) && CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
			{
				PlayerPrefs.SetInt("Level",CurrentIndex);
				Loading.LevelToGo = "level"+ CurrentIndex.ToString();
				Loading.intoGame = true;
				Application.LoadLevel("Loading");
			}
			if(Back.GetScreenRect().Contains(Input.mousePosition)){
				Loading.LevelToGo = "CrocsSelectD";
				Application.LoadLevel("Loading");
			}
		}

	}

	void MoveCamera()
	{
		
	}
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0,0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}


}
