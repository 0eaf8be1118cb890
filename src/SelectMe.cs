/*
 * Drives a selection screen with five slots. Next and Prev move an index between 1 and 5, and each
 * frame the object slides toward the marker Transform for that slot. Ownership of each slot is
 * kept in PlayerPrefs under CrocUStatus plus the index; any nonzero value means owned, and a
 * missing key reads as 0. CheckCrocStatus runs after every index change to refresh the lock icon,
 * price label and Buy button. Buying spends TotalScore, and tapping the large hidden selector
 * either starts with the chosen slot or sends the player to the store menu.
 */
using UnityEngine;

public class SelectMe : MonoBehaviour {
	public GUITexture NextButton;
	public GUITexture PrevButton;
	public GUITexture BuyButn;
	public GUITexture Back;
	public GUITexture Store;
	public GUITexture Lock;
	public GUITexture MoneyPatch;
	public GUITexture Title;
	public GUITexture HiddenSelector;

	public Transform Pos1; 
	public Transform Pos2; 
	public Transform Pos3; 
	public Transform Pos4; 
	public Transform Pos5;
	public Transform Target;

	public Camera MyCamera;

	public static string SelectedCroc;

	private int CurrentnIndex;
	public Texture2D Select;
	public Texture2D Buy;
	public GUIText MoneyAvail;
	private int[] CrocCost = {1200,2000,3000,5000};
	public GUIText PriceLable;

	void Start () {
		AudioSource.PlayClipAtPoint(Resources.Load("INSTRUCTION PAGE_B4PLAY AREA") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		// Slot 1 is marked owned every time this screen starts, so it never needs buying.
		PlayerPrefs.SetInt("CrocUStatus1",1);
		GuiTextureSizer(NextButton,57f,50f);
		GuiTextureSizer(PrevButton,57f,50f);
		GuiTextureSizer(BuyButn,158f,54f);
		GuiTextureSizer(Back,84f,83f);
		GuiTextureSizer(Store,84f,83f);
		GuiTextureSizer(Lock,113.4f,135.8f);
		GuiTextureSizer(MoneyPatch,194f,60f);
		GuiTextureSizer(Title,494f,71f);
		GuiTextureSizer(HiddenSelector,800f,512f);
		MoneyAvail.text = "$"+PlayerPrefs.GetInt("TotalScore");
		CurrentnIndex = 1;
		CheckCrocStatus(CurrentnIndex);
		MoneyAvail.fontSize = Mathf.RoundToInt(Screen.width*.025f);
		PriceLable.fontSize = Mathf.RoundToInt(Screen.width*.030f);
	}
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	// Update is called once per frame
	void Update () {
		MoneyAvail.text = "$"+PlayerPrefs.GetInt("TotalScore");
		InputActions();
		// The index is clamped to 1..5 again each frame, so the Target chosen below is always one
		// of the five markers.
		if(CurrentnIndex<=0)
		{
			CurrentnIndex=1;
		}
		if(CurrentnIndex>5)
		{
			CurrentnIndex=5;
		}
		
		if(CurrentnIndex==5)
		{
		NextButton.enabled = false;
		}
		else
		{
		NextButton.enabled = true;
		}
			
		if(CurrentnIndex==1)
		{
		PrevButton.enabled = false;
		}
		else
		{
		PrevButton.enabled = true;
		}
		
		if(CurrentnIndex==1)
		{
			Target = Pos1;
		}
		if(CurrentnIndex==2)
		{
			Target = Pos2;
		}
		if(CurrentnIndex==3)
		{
			Target = Pos3;
		}
		if(CurrentnIndex==4)
		{
			Target = Pos4;
		}
		if(CurrentnIndex==5)
		{
			Target = Pos5;
		}
		
		// Moves a fixed fraction of the remaining gap each frame, about 3.3 percent at 60 fps, so
		// the slide eases out instead of moving at a constant speed.
		transform.position =Vector3.Lerp(transform.position,Target.position,2*Time.deltaTime);
	}
	
	void InputActions()
	{
		
		if(Input.GetMouseButtonDown(0))
		{
		
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentnIndex++;
				if(CurrentnIndex>5)
				{
					CurrentnIndex=5;
				}
				CheckCrocStatus(CurrentnIndex);
			}
			
			if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentnIndex=CurrentnIndex-1;
				if(CurrentnIndex<=0)
				{
					CurrentnIndex=1;
					PriceLable.text = "";
				}
				PriceLable.text = "";
				CheckCrocStatus(CurrentnIndex);
			}

			if(BuyButn.GetScreenRect().Contains(Input.mousePosition) && BuyButn.gameObject.activeInHierarchy)
			{
				// Prices are offset by two because slot 1 has no price: slot 2 costs CrocCost[0] =
				// 1200 and slot 5 costs CrocCost[3] = 5000.
				if(PlayerPrefs.GetInt("TotalScore") >= CrocCost[CurrentnIndex-2] )
				{
					// The price is deducted first. Then the slot is marked owned and the panel is
					// refreshed, so the Buy button and lock disappear.
					PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")-CrocCost[CurrentnIndex-2]);
					PlayerPrefs.SetInt("CrocUStatus"+CurrentnIndex,1);
					CheckCrocStatus(CurrentnIndex);
				}
				else
				{
				MenuHandler.InitTween = "Store";
				Application.LoadLevel("Menu");
				}
			}

			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("Menu");
			}

			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition))
			{
				// A locked slot cannot be picked. The player goes to the Menu scene with InitTween
				// set to Store, the same path as an unaffordable purchase.
				if(PlayerPrefs.GetInt("CrocUStatus"+CurrentnIndex)!=0)
				{
					// The chosen name, such as Croc3, is kept in a static field so it outlives the
					// scene load.
					SelectedCroc = "Croc"+CurrentnIndex;
					Loading.LevelToGo = "LevelSelection";
					Application.LoadLevel("Loading");
				}
				else
				{
				MenuHandler.InitTween = "Store";
				Application.LoadLevel("Menu");	
				}
			}
		}
	}
	void CheckCrocStatus(int CurIndex)
	{
		if(PlayerPrefs.GetInt("CrocUStatus"+CurIndex)!=0)
		{
		Lock.enabled = false;
		PriceLable.text = "";
		BuyButn.gameObject.SetActive(false);
		}
		else 
		{
		Lock.enabled = true;
		// Slot 1 has no price, so even when it is unowned it shows no lock, price or Buy button.
		if(CurrentnIndex!=1)
		{
		PriceLable.text = "Cost :$"+CrocCost[CurIndex-2];
		BuyButn.gameObject.SetActive(true);
		}
		else
		{
		PriceLable.text = "";
		BuyButn.gameObject.SetActive(false);
		Lock.enabled = false;
		}
		}
	}

	void LockAllCrocs()
	{
		// Writes 0 to CrocUStatus1 through CrocUStatus5, marking all five slots unowned.
		for(int i=1;i<=5;i++)
		{
			PlayerPrefs.SetInt("CrocUStatus"+i,0);
		}
	}

	void UnlockLockAllCrocs()
	{
		for(int i=1;i<=5;i++)
		{
			PlayerPrefs.SetInt("CrocUStatus"+i,1);
		}
	}
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		float WWidth = Screen.width * (textureWidth / buildTexPageWidth);
		float WHeight = Screen.height * (textureHeight / buildTexPageHeight);
		guitextureName.pixelInset = new Rect (0, 0, WWidth, WHeight);
	}
}
