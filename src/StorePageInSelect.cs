/*
 * Store popup for the select screen: fills the price labels from PlayerPrefs and slides the panel
 * in or out with iTween.
 */
using UnityEngine;

public class StorePageInSelect : MonoBehaviour {

	public static StorePageInSelect Instance;
	public UnityEngine.UI.Text[] Pricetexts;
	// Use this for initialization
	void Start () {
		Instance = this;
		for (int i=0; i<Pricetexts.Length; i++)
		{
			if(AdsManager.Instance)
			{
				// Label i shows the string saved under product i's id, or BUY if there is none;
				// productIds needs at least as many entries as Pricetexts.
				Pricetexts[i].text=PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id,"BUY");
			}
		}
	}
	
	public void ShowPopUp()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 0, "time", 1, "delay", 0.2, "islocal", true, "easetype", "spring"));
	}

	public void GetAwayPopUp()
	{
		// Moves the panel down to local y -800; ShowPopUp brings it back to 0.
		iTween.MoveTo(gameObject, iTween.Hash("y", -800, "time",1.9, "delay", 0.2, "islocal", true, "easetype", "spring"));
	}
}
