/*
 * Acts as a transit scene: callers set the static LevelToGo (and intoGame) and then load it. Start
 * plays a sound, cycles four loader frames every 0.2 s and pulses the loader's alpha. After one
 * second it clears intoGame and loads LevelToGo.
 */
using UnityEngine;


public class Loading : MonoBehaviour
{

	public GUITexture BG,Loader;

	public Texture[] LoaderImg;
	int LoaderIndex;
	int TextIndex;
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;

	public Color LoaderColor;
	public float alpha;
	public bool increment;

	public static bool intoGame;
	public GUIText TaskText;
	public GUIText taskTitle;
	public static string LevelToGo=string.Empty;
	string TaskRef;
	private string TypeText;
	private float TimeGap;


	void Start ()
	{
		taskTitle.text = string.Empty;
		alpha=0.5f;
		LoaderIndex = 1;
		InvokeRepeating("UpdateLoader",0,0.2f);
		GuiTextureSizer(BG,1280,800);
		
		GuiTextureSizer(Loader,260.5f,27.5f);

		TimeGap=0.0f;
		TextIndex = 0;
		TaskText.text = string.Empty;

		Invoke("GoToLevel",1);

		// Needs a MainCamera-tagged object and a LoadingSound clip under Resources.
		AudioSource.PlayClipAtPoint(Resources.Load("LoadingSound") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position );
	}

	void Update ()
	{
		LoaderColor.a = alpha;
		Loader.color = LoaderColor;

		if(!increment){
			alpha -= 0.5f*Time.deltaTime;
		}else{
			alpha +=0.5f*Time.deltaTime;
		}
		if(alpha > 1.0f){
			increment = false;
		}
		// Alpha bounces between about 0.2 and 1 at 0.5 per second.
		if(alpha< 0.2){
			increment = true;
		}

	}


	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0,0,Screen.width * (textureWidth / buildTexPageWidth) ,Screen.height * (textureHeight / buildTexPageHeight));
	}

	void UpdateLoader()
	{
		// The index runs 2, 3, 4, 1 and repeats, so LoaderImg needs at least four textures.
		LoaderIndex ++;
		if(LoaderIndex > 4)
		{
			LoaderIndex = 1;
		}
		Loader.texture = LoaderImg[LoaderIndex-1];
	}

	void GoToLevel()
	{
		intoGame = false;
		Application.LoadLevel(LevelToGo);
	}


}
