/*
 * Shows the level-failed panel. Start writes the cash text, springs the panel pieces to local
 * positions and arms the fail ad. The public button handlers return to the menu, reload the
 * current level scene directly, or only log.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelFail : MonoBehaviour {

	public static LevelFail Instance ;

	public Image Title_C,Board_C,RetryButton_C,Mgames_C,Home_C,UnlockAllBtns_C,FreeCoinsBtn_C;
	public Text Cash_Avail;

	void Start ()
	{
		Instance = this;
		
		Cash_Avail.text = "CASH:"+StoreManager.GetCash().ToString();
		
		iTween.MoveTo(Title_C.gameObject,iTween.Hash("x",0f,"y",300f ,"time",0.5,"delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Board_C.gameObject,iTween.Hash("x",0f,"y",0f,"time",0.5, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Mgames_C.gameObject,iTween.Hash("x",250f,"y",0f  ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Home_C.gameObject,iTween.Hash("x",-250f	,"y",0f ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		iTween.MoveTo(RetryButton_C.gameObject,iTween.Hash("x",0.49f ,"y",0f,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		iTween.MoveTo(UnlockAllBtns_C.gameObject,iTween.Hash("x",250f,"y", -280f,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		iTween.MoveTo(FreeCoinsBtn_C.gameObject,iTween.Hash("x",-250f,"y",-280f   ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		LevelFailAd();

	}
	
	void LevelFailAd(){
		// When an AdsManager exists, the fail-screen status is set after its own levelFailAd
		// delay.
		if(AdsManager.Instance)
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay);
		GPlusButtonHandler.Instance.Show();
	}
	
	public void Home_Pressed(){

		Application.LoadLevel("Menu");
		// Time.timeScale is global and survives the scene change, so resetting it here makes the
		// next scene run at normal speed.
		Time.timeScale=1.0f;
	}



	

	public void Retry_Pressed(){

		// Skips the Loading scene and builds the scene name from the saved Level; 5 gives Level5.
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level").ToString());
		Time.timeScale=1.0f;
	}


	
	public void MoreGames_Pressed(){
		Debug.Log("moregames");
		Time.timeScale=1.0f;
		
	}

}
