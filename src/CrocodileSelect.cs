/*
 * Runs the croc selection screen for five crocs, numbered 1 to 5 in PlayerNumber. Unlock state is
 * a five-character PlayerPrefs string in which '1' at index N-1 means croc N is unlocked; it is
 * cached in TempCroc and written back after each change. Next and Prev change PlayerNumber, point
 * CamForTS at the matching anchor, and refresh the buttons, price and video-count labels. A croc
 * is unlocked by spending CoinsHave or by counting down its saved rewarded-video counter (3, 5, 10
 * or 15). Play stores the choice in StaticVariables and loads the Loading scene.
 */
using UnityEngine;

public class CrocodileSelect : MonoBehaviour {
	public static CrocodileSelect Instance;
	public static int unlockedCroc = 0;
	public static int PlayerNumber;
	public GameObject Btn_Buy,Btn_3Video,Btn_5Video,Btn_10Video,Btn_15Video, Or_Image;
	public GameObject preBtn,nexBtn, Play_BtnToGame;
	public UnityEngine.UI.Text Cash_Avail;
	public int[] CrocCost;
	/// <summary>
	/// Working copy of the unlock mask, where index N-1 is croc N; changes reach storage only when
	/// a method writes new string(TempCroc) back.
	/// </summary>
	public char[] TempCroc;
	public static string SelectedCroc;

	public static string videosKey_three="videosWatchedThree";
	public static string videosKey_five="videosWatchedF";
	public static string videosKey_seven="videosWatchedS";
	public static string videosKey_ten="videosWatchedT";
	/// <summary>
	/// Croc number (2 to 5) that a pending video counts toward; set by WatchRewardedVideo and read
	/// by VideoWatchedSuccessfully.
	/// </summary>
	public static int currentSelectedCroc = 1;
	/// <summary>
	/// Keys of the saved remaining-video counters; entry i belongs to croc i+2.
	/// </summary>
	public static string[] videosKey  = new string[]{ "VideoForUpgrade1","VideoForUpgrade2","VideoForUpgrade3", "VideoForUpgrade4"};  

	public static int  selectedVideoSecCroc = 0;
	public static int  selectedVideoThirdCroc = 0;
	public static int  selectedVideoFourthCroc = 0;
	public static int  selectedVideoFifthCroc = 0;
    
	public UnityEngine.UI.Text[] Text_UpgradeVideoCount;


	void Awake()
	{
		Instance = this;
		// On first run, seeds the mask with only croc 1 unlocked; doing this in Awake means the
		// key exists before Start reads it.
		if(!PlayerPrefs.HasKey(StaticVariables.TotalUnlocked_Croc))
		{
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc,"10000");
		}
	}

	void Start () {
		Cash_Avail.text = "CASH:"+StoreManager.GetCash().ToString();
		TempCroc=PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Croc).ToCharArray();
		// Every scene entry starts at croc 1, which matches CamForTS starting at anchor 0.
		PlayerNumber = 1;
		CheckUpgradeVideoHashKey();
		Default();
	}

	void Default()
	{
		Play_BtnToGame.gameObject.SetActive(true);
		Or_Image.gameObject.SetActive(false);
		Btn_3Video.gameObject.SetActive(false);
		Btn_5Video.gameObject.SetActive(false);
		Btn_10Video.gameObject.SetActive(false);
		Btn_15Video.gameObject.SetActive(false);
		Btn_Buy.gameObject.SetActive(false);
	}

	public void NextCroc()
	{
		// The upper bound of 5 keeps PlayerNumber-1 within five entries, so the mask, CrocCost and
		// Truck_CamPos each need at least five.
		if(PlayerNumber < 5)
		{
			PlayerNumber++;
			CheckCrocCount(PlayerNumber);
			CheckForVideoAvailablity();

			// Plays a shrink punch on the back button after a 2 second delay.
			iTween.PunchScale(preBtn.gameObject, iTween.Hash("x", -0.8f , "y", -0.8f, "delay", 2.0f ,"time", 0.5, "islocal", true));

			// Camera anchors are zero-based, so croc N uses Truck_CamPos[N-1].
			CamForTS.Instance.At_FirstTruck(PlayerNumber-1);
			Debug.Log("index::"+PlayerNumber);
			nexBtn.SetActive(true);
		}
    }
	public void PrevCroc()
	{
		// The lower bound of 1 keeps PlayerNumber-1 at 0 or above.
		if(PlayerNumber > 1)
		{
			PlayerNumber--;
			CheckCrocCount(PlayerNumber);
			CheckForVideoAvailablity();

			iTween.PunchScale(nexBtn.gameObject, iTween.Hash("x", -0.8f , "y", -0.8f, "delay", 2.0f ,"time", 0.5, "islocal", true));

			CamForTS.Instance.At_FirstTruck(PlayerNumber-1);
			preBtn.SetActive(true);
		}
    }

	public void CheckCrocLocks()
	{
		Debug.Log("check chesukundi");
		TempCroc=PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Croc).ToCharArray();
		// Shows Play if any character is '1', whichever croc is displayed; with the default mask,
		// croc 1 always qualifies.
		for(int j=0; j< TempCroc.Length; j++)
		{
			if(TempCroc[j]=='1')
			{
				Play_BtnToGame.gameObject.SetActive(true);
				Btn_3Video.gameObject.SetActive(false);
				Btn_5Video.gameObject.SetActive(false);
				Btn_10Video.gameObject.SetActive(false);
				Btn_15Video.gameObject.SetActive(false);
				Btn_Buy.gameObject.SetActive(false);
				Debug.Log("unlocked");
			}
		}
	}

	/// <summary>
	/// The parameter hides the static PlayerNumber. An unlocked croc shows only Play. A locked croc
	/// shows the Or image, Buy and the one video button whose count matches its seeded counter
	/// (2→3, 3→5, 4→10, 5→15). A locked croc 1 matches no branch and only turns on the Or image.
	/// </summary>
	public void CheckCrocCount(int PlayerNumber)
	{
		Cash_Avail.text = "CASH:"+StoreManager.GetCash().ToString();
		if(TempCroc[PlayerNumber-1]=='1')
		{
			Play_BtnToGame.gameObject.SetActive(true);
			Btn_3Video.gameObject.SetActive(false);
			Btn_5Video.gameObject.SetActive(false);
			Btn_10Video.gameObject.SetActive(false);
			Btn_15Video.gameObject.SetActive(false);
			Btn_Buy.gameObject.SetActive(false);
			Or_Image.gameObject.SetActive(false);
		}
		else
		{
			Or_Image.gameObject.SetActive(true);

			if(PlayerNumber == 2 )
			{
				Play_BtnToGame.gameObject.SetActive(false);
				Btn_3Video.gameObject.SetActive(true);
				Btn_5Video.gameObject.SetActive(false);
				Btn_10Video.gameObject.SetActive(false);
				Btn_15Video.gameObject.SetActive(false);
				Btn_Buy.gameObject.SetActive(true);
			}
			else if(PlayerNumber == 3)
			{
				Play_BtnToGame.gameObject.SetActive(false);
				Btn_3Video.gameObject.SetActive(false);
				Btn_5Video.gameObject.SetActive(true);
				Btn_10Video.gameObject.SetActive(false);
				Btn_15Video.gameObject.SetActive(false);
				Btn_Buy.gameObject.SetActive(true);
			}
			else if(PlayerNumber == 4)
			{
				Play_BtnToGame.gameObject.SetActive(false);
				Btn_3Video.gameObject.SetActive(false);
				Btn_5Video.gameObject.SetActive(false);
				Btn_10Video.gameObject.SetActive(true);
				Btn_15Video.gameObject.SetActive(false);
				Btn_Buy.gameObject.SetActive(true);
				
			}
			
			else if(PlayerNumber == 5)
			{
				Play_BtnToGame.gameObject.SetActive(false);
				Btn_3Video.gameObject.SetActive(false);
				Btn_5Video.gameObject.SetActive(false);
				Btn_10Video.gameObject.SetActive(false);
				Btn_15Video.gameObject.SetActive(true);
				Btn_Buy.gameObject.SetActive(true);
				
			}
		}
	}

	public void CheckCrocBuy()
	{
		if(TempCroc[PlayerNumber-1]!='1')
		{
			Debug.Log(PlayerNumber + "  "+CrocCost[PlayerNumber-1]);
			// Checks and deducts only the CoinsHave pref, read as 0 when absent, not the CASH
			// label, which also adds TotalScore. Example: CoinsHave 500 and cost 300 leaves 200,
			// marks the croc '1', saves the mask and refreshes the buttons; too few coins opens
			// the store popup instead.
			if(CrocCost[PlayerNumber-1]<=PlayerPrefs.GetInt("CoinsHave"))
			{
				PlayerPrefs.SetInt("CoinsHave",(PlayerPrefs.GetInt("CoinsHave")-CrocCost[PlayerNumber-1]));
				TempCroc[PlayerNumber-1]='1';
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc, new string(TempCroc));
				CheckCrocCount(PlayerNumber);
			}
			else
			{
				Debug.Log("Less Money Show Packs Here");
				StorePageInSelect.Instance.ShowPopUp();
			}
	 }

	}
	private void CheckForVideoAvailablity()
	{
		SetVideoCount();
		SetBuyPrice();
	}
	
	/// <summary>
	/// Writes "Buy: " plus CrocCost[N-1] into the Buy button's child Text. Croc 1 leaves the label
	/// unchanged, and the null test skips a button with no Text child.
	/// </summary>
	private void SetBuyPrice()
	{
		if(PlayerNumber == 2 )
		{
			
			if(Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>())
			{
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>().text = "Buy: "+CrocCost[1];
			}
		}
		else if(PlayerNumber == 3 )
		{
			if(Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>())
			{
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>().text = "Buy: "+CrocCost[2];
			}
		}
		else if(PlayerNumber == 4 )
		{
			if(Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>())
			{
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>().text = "Buy: "+CrocCost[3];
			}
		}
		else if(PlayerNumber == 5 )
		{
			if(Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>())
			{
				Btn_Buy.GetComponentInChildren<UnityEngine.UI.Text>().text = "Buy: "+CrocCost[4];
			}
		}
	}


	/// <summary>
	/// Only records which croc the video is for; the counter changes later, when
	/// VideoWatchedSuccessfully runs.
	/// </summary>
	public void WatchRewardedVideo(int index)
	{
		currentSelectedCroc = index;
		AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
	}

	public void VideoWatchedSuccessfully()
	{
		// Values other than 2 to 5 match no case, and nothing is counted.
		switch(currentSelectedCroc)
		{
		case 2:
			watchSuccessSecCroc();
			break;
		case 3:
			watchSuccessThirdCroc();
			break;
		case 4:
			watchSuccessFourthCroc();
			break;
		case 5:
			watchSuccessFifthCroc();
			break;
		}
	}
	
	/// <summary>
	/// The argument is not used; every call lowers the counter by one.
	/// </summary>
	public void WatchVideoSecCroc(int selectedVideoSecCroc)
	{
		watchSuccessSecCroc();
		
	}
	/// <summary>
	/// Lowers the croc-2 counter (default 3) and saves it. At 0 or below, it unlocks the croc
	/// currently shown (PlayerNumber), not a fixed slot. Example: 3 → 2 → 1 → 0 unlocks on the
	/// third call, and later calls go negative and set the same '1' again. Returns the remaining
	/// count as text.
	/// </summary>
	public string watchSuccessSecCroc()
	{
		Debug.Log("watchSuccessSecCroc::");
		int count = PlayerPrefs.GetInt(videosKey[0],3);
		count--;
		PlayerPrefs.SetInt(videosKey[0], count);
		SetVideoCount();
		Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey_three,3));
		if(PlayerPrefs.GetInt(videosKey[0],3) <= 0)
		{
			TempCroc[PlayerNumber-1]='1';
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc, new string(TempCroc)); 
			CheckCrocCount(PlayerNumber); 
		}
		return PlayerPrefs.GetInt(videosKey[0],5) +"";
	}
	
	
	public void WatchVideoThirdCroc(int selectedVideoThirdCroc)
	{
		watchSuccessThirdCroc();
		
	}
	/// <summary>
	/// The same countdown for croc 3, on videosKey[1] starting from 5.
	/// </summary>
	public string watchSuccessThirdCroc()
	{
		Debug.Log("watchSuccessThirdCroc::");
		int count = PlayerPrefs.GetInt(videosKey[1],5);
		count--;
		PlayerPrefs.SetInt(videosKey[1], count);
		SetVideoCount();
		Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey_five,5));
		if(PlayerPrefs.GetInt(videosKey[1],3) <= 0)
		{
			TempCroc[PlayerNumber-1]='1';
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc, new string(TempCroc)); 
			CheckCrocCount(PlayerNumber); 
		}
		return PlayerPrefs.GetInt(videosKey[1],3) +"";
	}
	
	public void WatchVideoFourthCroc(int selectedVideoFourthCroc)
	{
		watchSuccessFourthCroc();
		
	}
	/// <summary>
	/// The same countdown for croc 4, on videosKey[2] starting from 10.
	/// </summary>
	public string watchSuccessFourthCroc()
	{
		Debug.Log("watchSuccessFourthCroc::");
		int count = PlayerPrefs.GetInt(videosKey[2],10);
		count--;
		PlayerPrefs.SetInt(videosKey[2], count);
		SetVideoCount();
		Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey_seven,10));
		if(PlayerPrefs.GetInt(videosKey[2],10) <= 0)
		{
			TempCroc[PlayerNumber-1]='1';
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc, new string(TempCroc)); 
			CheckCrocCount(PlayerNumber); 
		}
		return PlayerPrefs.GetInt(videosKey[2],10) +"";
	}

	public void WatchVideoFifthCroc(int selectedVideoFifthCroc)
	{
		watchSuccessFifthCroc();
	}

	/// <summary>
	/// The same countdown for croc 5, on videosKey[3] starting from 15.
	/// </summary>
	public string watchSuccessFifthCroc()
	{
		Debug.Log("watchSuccessFifthCroc::");
		int count = PlayerPrefs.GetInt(videosKey[3],15);
		count--;
		PlayerPrefs.SetInt(videosKey[3], count);
		SetVideoCount();
		Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[3],15));
		if(PlayerPrefs.GetInt(videosKey[3],15) <= 0)
		{
			TempCroc[PlayerNumber-1]='1';
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc, new string(TempCroc)); 
			CheckCrocCount(PlayerNumber); 
		}
		return PlayerPrefs.GetInt(videosKey[3],15) +"";
	}


	public void PlayButtonPressedAtCrocSelect()
	{
		 StaticVariables.my_crocSelected= PlayerNumber;
		 Debug.Log("selectedCroc ::"+ PlayerNumber);
		// SelectedCroc changes only when this croc's CrocUStatus pref is nonzero; otherwise it
		// keeps its previous static value, while my_crocSelected is always updated.
		if(PlayerPrefs.GetInt ("CrocUStatus" + PlayerNumber) != 0)
		{
			SelectedCroc = "Croc" + PlayerNumber;
		}
		Loading.LevelToGo="LevelSelection";
		Application.LoadLevel("Loading");
	}




	/// <summary>
	/// Seeds each counter only when it is missing, so progress survives restarts; Start runs this
	/// before Default and before any counting.
	/// </summary>
	private void CheckUpgradeVideoHashKey()
	{
		if(!PlayerPrefs.HasKey(videosKey[0]))
		{
			PlayerPrefs.SetInt(videosKey[0], 3);
		}
		if(!PlayerPrefs.HasKey(videosKey[1]))
		{
			PlayerPrefs.SetInt(videosKey[1], 5);
		}
		if(!PlayerPrefs.HasKey(videosKey[2]))
		{
			PlayerPrefs.SetInt(videosKey[2], 10);
		}
		if(!PlayerPrefs.HasKey(videosKey[3]))
		{
			PlayerPrefs.SetInt(videosKey[3], 15);
		}
		SetVideoCount();
	}
	
	public void SetVideoCount()
	{
		// A label updates only while its count is above 0; at 0 or below it keeps its last text.
		// Text_UpgradeVideoCount needs four entries, one per counter.
		if(PlayerPrefs.GetInt(videosKey[0]) > 0)
		{
			Text_UpgradeVideoCount[0].text = "Watch "+ PlayerPrefs.GetInt(videosKey[0])+ " Videos \n to Unlock Croc";
		}
		if(PlayerPrefs.GetInt(videosKey[1]) > 0)
		{
			Text_UpgradeVideoCount[1].text = "Watch "+ PlayerPrefs.GetInt(videosKey[1])+ " Videos \n to Unlock Croc"; 
		}
		if(PlayerPrefs.GetInt(videosKey[2]) > 0)
		{
			Text_UpgradeVideoCount[2].text = "Watch "+ PlayerPrefs.GetInt(videosKey[2])+ " Videos \n to Unlock Croc"; 
		}
		if(PlayerPrefs.GetInt(videosKey[3]) > 0)
		{
			Text_UpgradeVideoCount[3].text = "Watch "+ PlayerPrefs.GetInt(videosKey[3])+ " Videos \n to Unlock Croc"; 
		}
	}

	
	
	
	/// <summary>
	/// Countdown driven by the shown croc: it uses counter index PlayerNumber-2, so PlayerNumber
	/// must be 2 to 5, and croc 1 gives index -1, which throws. Example: PlayerNumber 4 lowers
	/// videosKey[2] and, at 0, unlocks mask index 3.
	/// </summary>
	public string WatchSuccess()
	{
		Debug.Log("PlayerCount  :" + (PlayerNumber-2));
		// With no default, a missing key reads as 0 and becomes -1, which unlocks at once;
		// CheckUpgradeVideoHashKey seeds the keys in Start.
		int count = PlayerPrefs.GetInt(videosKey[PlayerNumber-2]);
		count--;
		PlayerPrefs.SetInt(videosKey[PlayerNumber-2], count);
		SetVideoCount();
		Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[PlayerNumber-2]));
		if(PlayerPrefs.GetInt(videosKey[PlayerNumber-2]) <= 0)
		{
			// Refreshes the cached TempCroc from PlayerPrefs, so later unlocks keep this one.
			TempCroc=PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Croc).ToCharArray();
			TempCroc[PlayerNumber-1]='1';
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Croc, new string(TempCroc)); 
			// The key is the literal text shown, not the value of a StaticVariables field, so any
			// reader must use the same string.
			PlayerPrefs.SetInt("StaticVariables.my_ballSelected",PlayerNumber);
			CheckCrocCount(PlayerNumber); 
		}
		return PlayerPrefs.GetInt(videosKey[PlayerNumber-2]) +"";
	}
	

	/// <summary>
	/// Returns to the menu through the Loading scene.
	/// </summary>
	public void BackBtn_Pressed()
	{
		Loading.LevelToGo ="Menu";
		Application.LoadLevel("Loading");
	}

}
