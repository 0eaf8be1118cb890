/*
 * Reads and changes the saved coin balance.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

	public static string IngameCash="IngameCash";
	public static int totalCash = 100;
	public static int GetCash () {
		// Displayed cash is CoinsHave (100 if unset) plus TotalScore. Add and Deduct change only
		// CoinsHave and have no lower bound, so an unset balance minus 30 saves 70.
		totalCash= PlayerPrefs.GetInt("CoinsHave",100)+PlayerPrefs.GetInt("TotalScore");
		return totalCash;
	}

	public static void DeductCashAndUpdate(int amount)
	{
		int temp=PlayerPrefs.GetInt("CoinsHave",100);
		temp-=amount;
		PlayerPrefs.SetInt("CoinsHave",temp);
	}
	
	public static void AddCash(int amount)
	{
		int temp=PlayerPrefs.GetInt("CoinsHave",100);
		temp+=amount;
		PlayerPrefs.SetInt("CoinsHave",temp);
	}
}
