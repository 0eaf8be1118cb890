/*
 * Handles UI button presses: each handler plays the BUTTON clip from Resources at the main
 * camera's position and hands the press to a scene load or to a singleton service (play services,
 * ads, Facebook or purchasing). The handlers do not depend on each other. The only shared state
 * they touch is the global time scale and the saved Level number.
 */
using UnityEngine;

public class ButtonActHandler : MonoBehaviour 
{
	public void Home_Pressed()
	{
		Application.LoadLevel("Menu");
		// Time.timeScale is global and is not reset by a scene load, so it is set back to 1 here;
		// otherwise any pause value such as 0 would carry into the new scene.
		Time.timeScale = 1f; 
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}
	
	public void Retry_Pressed()
	{
		// Builds the scene name from the saved Level int, so Level 3 loads "Level3"; with no saved
		// key, GetInt returns 0 and "Level0" is requested.
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level").ToString());
		Time.timeScale = 1f; 
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}
	
	public void LB_Pressed()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard();
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}
	
	public void Achv_Pressed()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}

	public void SignIn()
	{
		PlayGameServicesHandler.Instance.PlayGamesButtonClick ();
	}

	public void MoreGames_Pressed()
	{
		AdsManager.Instance.ShowMoreGames();
		Time.timeScale = 1f; 
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}

	public void FreeCoins_Pressed()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}

	public void Share_Pressed()
	{
		FacebookHandler.Instance.Share();
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
	}

	// PurchasingPart
	public void Buy1_Pressed()
	{
		// The purchase handlers play the sound first and then pass BuyProductID an index into the
		// purchaser's product list; the index, not the button name, picks the product.
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID(0);
	}

	public void Buy2_Pressed()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID(1);
	}

	public void Buy3_Pressed()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID(2);
	}

	public void UnlockLevels_Pressed()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
		Purchaser.Instance.BuyProductID(3);
	}
	public void UnlockCrocs_Pressed()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
		// Requests index 1, the same product as Buy2_Pressed.
		Purchaser.Instance.BuyProductID(1);
	}

}
