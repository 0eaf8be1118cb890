/*
 * Static values shared between scenes, since statics outlive scene loads, plus PlayerPrefs key
 * names; TotalUnlocked_Croc names the five-character croc unlock mask used by CrocodileSelect.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {

	public static string LoadScene;

	public static int my_levelSelected;
	/// <summary>
	/// Set by CrocodileSelect's Play button to the chosen croc number, 1 to 5.
	/// </summary>
	public static int my_crocSelected;

	public static bool Is_GameStart;
	public static bool Is_LevelFailed;
	public static bool Is_LevelComplete;

	public static bool Is_ShowLevels;
	public static bool Is_LoadedFromMenu;
	public static bool Is_LoadedFromGame;
	public static bool Is_LoadedRetry;
	public static bool Is_ChosenCroc;

	public static bool Is_ResumedAtSavePoint;
	public static bool Is_State;

	public static string prefs_Lvls="Levels";
	public static string prefs_Croc="Croc";
	public static string TotalCoins="TotalCoins";
	public static string TotalUnlocked_Croc="TotalUnlocked_Croc"; 

}
