/*
 * Drives the level-complete panel built on Unity UI. Start resumes time, adds the level score plus
 * a random bonus to the saved total, fills the score and cash texts, and springs the panel pieces
 * into local positions. It then calls LevelComAd, which arms the delayed ad and dialogs and, when
 * the games service exists, posts the total and checks achievements. Next_Pressed stores the next
 * level and hands its scene name to the Loading scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it points at this panel only once the panel has started.
	/// </summary>
	public static LevelComplete Instance ;

	int CurrentLevel;
	int NextLevel;
	int Bonus ;

	public Image Title_C,Board_C,NextButton_C,Mgames_C,Home_C,UnlockAllBtns_C,FreeCoinsBtn_C,ShareBtn_C;
	public Text TotalScore_C,LevelScore_C,BonusScore_C,Cash_Avail;

	void Start ()
	{
		Instance = this;
		Time.timeScale=1.0f;

		CurrentLevel = PlayerPrefs.GetInt("Level");
		NextLevel = CurrentLevel+1;

		// Integer Random.Range excludes 6, so the bonus is the level times 40 or 50; level 4 gives
		// 160 or 200.
		Bonus = CurrentLevel *10 *Mathf.RoundToInt(UnityEngine.Random.Range(4,6));
		// Saved before the texts below read it back, so Total Score already includes this level
		// and its bonus.
		PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus)  );

		LevelScore_C.text = "Level Score  : "+PlayerPrefs.GetInt("LevelScore").ToString();
		TotalScore_C.text = "Total Score   : "+PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore_C.text ="Bonus           : "+Bonus.ToString();
		Cash_Avail.text = "CASH:"+StoreManager.GetCash().ToString();

		iTween.MoveTo(Title_C.gameObject,iTween.Hash("x",0f,"y",270f ,"time",0.5,"delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Board_C.gameObject,iTween.Hash("x",0f,"y",-8f,"time",0.5, "delay",0.1,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Mgames_C.gameObject,iTween.Hash("x",280f,"y",-320f  ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		iTween.MoveTo(Home_C.gameObject,iTween.Hash("x",-280f	,"y",-320f ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		
		// Below level 15, the Next, unlock and free-coins buttons slide to the y -320 row with
		// Share above them at -200. Otherwise those three drop to y -1500 and Share takes their
		// row.
		if(GameManager.CurrentLevel < 15){

			iTween.MoveTo(NextButton_C.gameObject,iTween.Hash("x",0f ,"y",-320f,"time",0.5,"delay",0.2,"islocal",true,"easetype","spring"));
			iTween.MoveTo(UnlockAllBtns_C.gameObject,iTween.Hash("x",550f,"y",-320f,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
			iTween.MoveTo(FreeCoinsBtn_C.gameObject,iTween.Hash("x",-550f,"y",-320f   ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
			iTween.MoveTo(ShareBtn_C.gameObject,iTween.Hash("x",0f	,"y",-200f,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
			
		}else{

			iTween.MoveTo(NextButton_C.gameObject,iTween.Hash("x",0f ,"y",-1500f,"time",0.5,"delay",0.2,"islocal",true,"easetype","spring"));	
			iTween.MoveTo(UnlockAllBtns_C.gameObject,iTween.Hash("x",550f,"y",-1500f,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
			iTween.MoveTo(FreeCoinsBtn_C.gameObject,iTween.Hash("x",-550f,"y",-1500f   ,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
			iTween.MoveTo(ShareBtn_C.gameObject,iTween.Hash("x",0f	,"y",-320f,"time",0.5, "delay",0.2,"islocal",true,"easetype","spring"));
		

		}		

		LevelComAd();
	}

	void LevelComAd(){
		GPlusButtonHandler.Instance.Show();
		// The managers are tested with Unity's object truth check, so a scene without them skips
		// ads, dialogs, the leaderboard and achievements.
		if (AdsManager.Instance)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
			AdsManager.Instance.ShowRateDialog(CurrentLevel);
			AdsManager.Instance.ShowShareDialog(CurrentLevel);

		}
		if (PlayGameServicesHandler.Instance)
		{
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt("TotalScore"), null);
			CheckAch_Unlock();
		}
		

	}

	
	/// <summary>
	/// Re-checks every condition from saved progress on each call, so achievements earned earlier
	/// are requested again. Unlock counts do not map to ids in order: 7 levels gives id 2 and 8
	/// levels gives id 7.
	/// </summary>
	public void CheckAch_Unlock(){
		if(PlayerPrefs.GetInt("LevelsUnlocked")>=2){
			PlayGameServicesHandler.Instance.UnlockAchievement(0);
		}
		if(PlayerPrefs.GetInt("CrocUStatus1")==1){
			PlayGameServicesHandler.Instance.UnlockAchievement(1);
		}
		if(PlayerPrefs.GetInt("LevelsUnlocked")>=5){
			PlayGameServicesHandler.Instance.UnlockAchievement(3);
		}
		if(PlayerPrefs.GetInt("LevelsUnlocked")>=7){
			PlayGameServicesHandler.Instance.UnlockAchievement(2);
		}
		if(PlayerPrefs.GetInt("LevelsUnlocked")>=9){
			PlayGameServicesHandler.Instance.UnlockAchievement(4);
		}
		if(PlayerPrefs.GetInt("LevelsUnlocked")>=10){
			PlayGameServicesHandler.Instance.UnlockAchievement(5);
		}
		if(PlayerPrefs.GetInt("CrocUStatus2")==1){
			PlayGameServicesHandler.Instance.UnlockAchievement(6);
		}
		if(PlayerPrefs.GetInt("LevelsUnlocked")>=8){
			PlayGameServicesHandler.Instance.UnlockAchievement(7);
		}
		if(PlayerPrefs.GetInt("CrocUStatus3")==1){
			PlayGameServicesHandler.Instance.UnlockAchievement(8);
		}
		if(PlayerPrefs.GetInt("CrocUStatus4")==1){
			PlayGameServicesHandler.Instance.UnlockAchievement(9);
		}
	}
	public void Next_Pressed()
	{
		// Loading reads these statics after its one-second delay, so they must be set before the
		// scene load.
		Loading.intoGame = true;
		PlayerPrefs.SetInt("Level",NextLevel);
		Loading.LevelToGo = "Level"+NextLevel.ToString();
		Application.LoadLevel("Loading");
	}

}
