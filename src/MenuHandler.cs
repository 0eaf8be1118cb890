/*
 * Runs the main menu. A string state, MenuShowing, picks which anchor the camera eases toward each
 * frame. The Tween methods set that state while sliding the main buttons and the settings or store
 * popups in and out with iTween. Start opens the store instead of the main menu when another scene
 * has set InitTween to Store, then sets the ad status and fills the price labels from saved
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuHandler : MonoBehaviour
{
	string MenuShowing= string.Empty;
	
	public UnityEngine.UI.Image Play_Btn, Sett_Btn,Store_Btn,Moregames_Btn,Achv_Btn,LeadBtn,Gplus_Btn;

	public GameObject MyCamera;
	public Transform CamPosSet,CamPosStore,CamPosMain;
	public GameObject SettingsPopup, StorePopup;

	/// <summary>
	/// Set by other scenes before loading the menu; Start clears it after use, so the store opens
	/// only once.
	/// </summary>
	public static string InitTween;


	public static int showedtimes;


	public Text[] Pricetexts;

	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;

	public Text playGamesSignInText;

	void Awake()
	{
		// Runs in Awake, so PlayGameServicesHandler.Instance must already exist when this scene
		// loads.
		PlayGamesSignInHandler(PlayGameServicesHandler.Instance.IsSignedIn());
	}

	void Start()
	{
		if(InitTween == "Store")
		{
			MenuShowing = "Store";
			Invoke("TweenStore",0.5f);
			InitTween = string.Empty;
		}
		else
		{
			MenuShowing = "Main";	
			Invoke("TweenMainMenu",0.5f);
		}

		if (AdsManager.Instance)
			AdsManager.Instance.SetStatus(ReachedPage.Menu);

		GPlusButtonHandler.Instance.Show();

		for(int i=0;i<Pricetexts.Length;i++){
			// Each label shows the string saved under the product id at the same index, or BUY.
			// productIds needs at least as many entries as Pricetexts.
			Pricetexts[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "BUY");
		}

	}

	void Update()
	{
		if(MenuShowing == "Settings")
		{
			// A Lerp by deltaTime closes roughly 1/60 of the gap per frame at 60 fps, a slow ease
			// that keeps running while the state holds.
			MyCamera.transform.position= Vector3.Lerp(MyCamera.transform.position,CamPosSet.position,Time.deltaTime);

		}
		if(MenuShowing == "Store")
		{
			MyCamera.transform.position= Vector3.Lerp(MyCamera.transform.position,CamPosStore.position,Time.deltaTime);

		}
		if(MenuShowing == "Main")
		{
			
			MyCamera.transform.position= Vector3.Lerp(MyCamera.transform.position,CamPosMain.position,Time.deltaTime);
		}
	}


	private void PlayGamesSignInHandler(bool isSuccess)
	{
		if (isSuccess)
		{
			playGamesSignInText.text = "Sign Out";
		}
		else
		{
			playGamesSignInText.text = "Sign In";
		}


	}

	void TweenMainMenu()
	{
		Invoke("MenuAds",2.2f);
		
		MenuShowing = "Main";
		

		iTween.MoveTo(Play_Btn.gameObject,iTween.Hash("y",-270f ,"time",1.9,"delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Store_Btn.gameObject,iTween.Hash("x",-80,"y",-270  ,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Sett_Btn.gameObject,iTween.Hash("x",-300	,"y",-270 ,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Moregames_Btn.gameObject,iTween.Hash("x",120 ,"y",-270 ,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(LeadBtn.gameObject,iTween.Hash("y",350,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Achv_Btn.gameObject,iTween.Hash("y",350,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		// Gplus_Btn has no islocal key, so its y is a world position, unlike the other buttons.
		iTween.MoveTo(Gplus_Btn.gameObject,iTween.Hash("y",630   ,"time",1.9, "delay",0.1,"easetype","spring"));

		
	}
	void MenuAds()
	{
	}



	/// <summary>
	/// Pushes every main button further out along its direction, leaving room for a popup.
	/// </summary>
	public void DeTweenMainMenu()
	{
		
		iTween.MoveTo(Play_Btn.gameObject,iTween.Hash("y",-550f ,"time",1.9,"delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Sett_Btn.gameObject,iTween.Hash("x",-200,"y",-570  ,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Moregames_Btn.gameObject,iTween.Hash("x",200	,"y",-570 ,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Store_Btn.gameObject,iTween.Hash("x",200 ,"y",-570 ,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(LeadBtn.gameObject,iTween.Hash("y",550,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Achv_Btn.gameObject,iTween.Hash("y",550,"time",1.9, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Gplus_Btn.gameObject,iTween.Hash("y",830   ,"time",1.9, "delay",0.1,"easetype","spring"));
		

		 
	}

	public void TweenSettings()
	{
		MenuShowing = "Settings";

		DeTweenMainMenu();
		iTween.MoveTo(SettingsPopup.gameObject,iTween.Hash("y",0,"time",1.9, "delay",0.2,"islocal",true,"easetype","spring"));

		// Takes a single Lerp step; Update keeps easing afterwards because MenuShowing is now
		// Settings.
		MyCamera.transform.position= Vector3.Lerp(MyCamera.transform.position,CamPosSet.position,Time.deltaTime);
	}

	public void DeTweenSettings()
	{
		// TweenMainMenu sets MenuShowing back to Main, which turns the camera back toward
		// CamPosMain.
		TweenMainMenu();
		iTween.MoveTo(SettingsPopup.gameObject,iTween.Hash("y",-800,"time",0.9, "delay",0,"islocal",true,"easetype","spring"));

	}

	public void TweenStore()
	{
		MenuShowing = "Store";

		DeTweenMainMenu();
		
		iTween.MoveTo(StorePopup.gameObject,iTween.Hash("y",0,"time",1.9, "delay",0.2,"islocal",true,"easetype","spring"));
	}
	public void DeTweenStore()
	{
		TweenMainMenu();
		iTween.MoveTo(StorePopup.gameObject,iTween.Hash("y",-800,"time",0.9, "delay",0,"islocal",true,"easetype","spring"));
	}
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0,0,Screen.width * (textureWidth / buildTexPageWidth) ,Screen.height * (textureHeight / buildTexPageHeight));
	}
	public void Play_Pressed()
	{
		// Goes through the Loading scene, which loads CrocsSelectD after its one-second delay.
		Loading.LevelToGo = "CrocsSelectD";
		Application.LoadLevel("Loading");
	}
}
