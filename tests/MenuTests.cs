/*
 * Xunit tests that start the game with Game.Start, drive it with Game.Do command strings (press,
 * wait, load, look) and assert on the text Game.Do returns, on PlayerPrefs keys and on the main
 * camera. The waits give tweens and delayed scene loads time to finish before the next look.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Looks the camera up by name on every call, so it reads whichever scene is loaded; if no such
	/// object exists, Find returns null and the position access throws.
	/// </summary>
	static float CameraX() { return GameObject.Find("Main Camera").transform.position.x; }

	[Fact]
	public void MenuButtonsComeInAndSettingsAndStoreOpenAndClose()
	{
		Game.Start();
		string shown = Game.Do("wait 3", "look");
		Assert.Contains("picture PlayButton\n", shown);
		Assert.Contains("picture SettingsPopup (off screen)\n", shown);
		Assert.Contains("Price4: BUY (off screen)\n", shown);

		// Opening settings slides the play button off and pans the camera right past x 7. Closing
		// it brings the camera back near 0, and the store pans it left past -7.
		shown = Game.Do("press MenuHandler TweenSettings", "wait 3", "look");
		Assert.Contains("picture SettingsPopup\n", shown);
		Assert.Contains("picture PlayButton (off screen)\n", shown);
		Assert.True(CameraX() > 7f);

		shown = Game.Do("press MenuHandler DeTweenSettings", "wait 3", "look");
		Assert.Contains("picture SettingsPopup (off screen)\n", shown);
		Assert.True(CameraX() < 1f);

		shown = Game.Do("press MenuHandler TweenStore", "wait 3", "look");
		Assert.Contains("Price1: BUY\n", shown);
		Assert.True(CameraX() < -7f);
		shown = Game.Do("press MenuHandler DeTweenStore", "wait 3", "look");
		Assert.Contains("Price1: BUY (off screen)\n", shown);
		Assert.Contains("picture PlayButton\n", shown);
	}

	[Fact]
	public void SoundSwitchesOffAndStaysOffOnTheNextMenu()
	{
		Game.Start();
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		// The Off setting is saved at once. After Home reloads the menu, presses make no button
		// sound and the listener volume is 0.
		Game.Do("press MenuHandler TweenSettings", "press SettingsPopup SwitchSound");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		string shown = Game.Do("press ButtonActHandler Home_Pressed", "wait 1", "look");
		Assert.DoesNotContain("sound: BUTTON", shown);
		Assert.Contains("picture SoundOff (off screen)\n", shown);
		Assert.Equal(0f, AudioListener.volume);
		// Switching back on brings the button sound back for the next press.
		Assert.Contains("sound: BUTTON", Game.Do("press SettingsPopup SwitchSound", "press ButtonActHandler Share_Pressed"));
	}

	[Fact]
	public void PlayGoesThroughLoadingToTheCharacterSelect()
	{
		Game.Start();
		Assert.Contains("scene: Loading\n", Game.Do("press MenuHandler Play_Pressed", "look"));
		Assert.Contains("CashText: CASH:100\n", Game.Do("wait 1.5", "look"));
		Assert.Equal("CrocsSelectD", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsReachTheServicesAndTheStoreRefusesUnpaid()
	{
		Game.Start();
		Assert.Contains("play games: signed in", Game.Do("press ButtonActHandler SignIn"));
		Assert.Contains("SignInText: Sign Out", Game.Do("press ButtonActHandler Home_Pressed", "wait 0.1", "look"));

		// Each of the five presses plays one button sound, so splitting on that marker gives six
		// pieces. The refused purchases write no coin or level-unlock key.
		string store = Game.Do("press ButtonActHandler Buy1_Pressed", "press ButtonActHandler Buy2_Pressed",
			"press ButtonActHandler Buy3_Pressed", "press ButtonActHandler UnlockLevels_Pressed", "press ButtonActHandler UnlockCrocs_Pressed");
		Assert.Contains("store: product0 refused", store);
		Assert.Contains("store: product3 refused", store);
		Assert.Equal(5, store.Split("sound: BUTTON").Length - 1);
		Assert.False(PlayerPrefs.HasKey("CoinsHave"));
		Assert.False(PlayerPrefs.HasKey("LevelsUnlocked"));

		Assert.Contains("facebook: share", Game.Do("press ButtonActHandler Share_Pressed"));
		Assert.Contains("ads: more games", Game.Do("press ButtonActHandler MoreGames_Pressed"));

		Game.Do("load Level2", "wait 1");
		// Time scale is zeroed here so the last assert shows that Retry resets it to 1 while
		// reloading the last played level.
		Time.timeScale = 0f;
		Game.Do("load LevelFail", "press ButtonActHandler Retry_Pressed");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FreeCoinsAddToTheSavedCoinsAndTheScoreCountsOnce()
	{
		Game.Start();
		PlayerPrefs.SetInt("TotalScore", 500);
		// The 600 is the 500 score set above plus the 100 that a fresh start shows. After the
		// reward and a retry, the score is counted once, and deducting 50 lowers that same total.
		Assert.Contains("CashText: CASH:600\n", Game.Do("load LevelFail", "look"));
		Assert.Contains("ads: rewarded video watched (Coins)", Game.Do("press ButtonActHandler FreeCoins_Pressed"));
		Assert.Contains("CashText: CASH:" + (600 + AdsManager.FreeCoinsReward) + "\n", Game.Do("press ButtonActHandler Retry_Pressed", "load LevelFail", "look"));
		StoreManager.DeductCashAndUpdate(50);
		Assert.Equal(550 + AdsManager.FreeCoinsReward, StoreManager.GetCash());
	}
}
