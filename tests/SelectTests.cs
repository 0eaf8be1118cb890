/*
 * Xunit tests of the loading screen, the character select, the level select and the SelectMe
 * select, all driven through Game.Do commands. Each test sets PlayerPrefs keys such as TotalScore,
 * CoinsHave or LevelsUnlocked before loading a scene. It then checks prices, locks, camera
 * position and which scene ends up loaded. The asserts read TotalUnlocked_Croc as a string with
 * one 1 or 0 per character, in browse order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectTests
{
	[Fact]
	public void LoadingCyclesItsFramesThenLoadsTheNamedScene()
	{
		Game.Start();
		Loading.LevelToGo = "LevelSelection";
		// The loader shows frame 2 on load, reaches frame 4 after 0.4 seconds and wraps to frame 1
		// after 0.2 more. The named scene follows within another 0.5 seconds.
		Assert.Contains("picture Loader (LoaderFrame2)\n", Game.Do("load Loading", "look"));
		Assert.Contains("picture Loader (LoaderFrame4)\n", Game.Do("wait 0.4", "look"));
		Assert.Contains("picture Loader (LoaderFrame1)\n", Game.Do("wait 0.2", "look"));
		Assert.Contains("scene: LevelSelection\n", Game.Do("wait 0.5", "look"));
	}

	[Fact]
	public void BrowsingShowsALockedCharactersPriceAndVideosAndMovesTheCamera()
	{
		Game.Start();
		Game.Do("load CrocsSelectD", "wait 0.1");
		// Two steps right reach a locked character priced 2000 that needs five videos and has no
		// Play button. The camera rests near x 30.
		string shown = Game.Do("press CrocodileSelect NextCroc", "press CrocodileSelect NextCroc", "wait 3", "look");
		Assert.Contains("BuyPrice: Buy: 2000\n", shown);
		Assert.Contains("Btn_5VideoCount: Watch 5 Videos  /  to Unlock Croc\n", shown);
		Assert.DoesNotContain("picture Btn_3Video", shown);
		Assert.DoesNotContain("picture PlayButton", shown);
		Assert.Contains("CashText: CASH:100\n", shown);
		Assert.InRange(GameObject.Find("Main Camera").transform.position.x, 29f, 31f);

		// Three steps left land on a character that shows Play and no Buy button.
		shown = Game.Do("press CrocodileSelect PrevCroc", "press CrocodileSelect PrevCroc", "press CrocodileSelect PrevCroc", "look");
		Assert.Contains("picture PlayButton\n", shown);
		Assert.DoesNotContain("picture Btn_Buy", shown);
	}

	[Fact]
	public void BuyingWithCoinsUnlocksAndTooFewSlideTheStoreIn()
	{
		Game.Start();
		PlayerPrefs.SetInt("TotalScore", 5000);
		// A 5000 score with no saved coins does not pay for the second character, so the store
		// slides in and is then dismissed.
		Game.Do("load CrocsSelectD", "wait 0.1", "press CrocodileSelect NextCroc", "press CrocodileSelect CheckCrocBuy", "wait 2.5");
		Assert.Contains("Price1: BUY\n", Game.Do("look"));
		Assert.Contains("Price1: BUY (off screen)\n", Game.Do("press StorePopup GetAwayPopUp", "wait 2.5", "look"));

		// 1500 coins pay the 1200 price, leaving 300. The shown cash becomes 5000 score plus 300
		// coins, and the second unlock digit turns to 1.
		PlayerPrefs.SetInt("CoinsHave", 1500);
		string shown = Game.Do("press CrocodileSelect CheckCrocBuy", "look");
		Assert.Equal("11000", PlayerPrefs.GetString("TotalUnlocked_Croc"));
		Assert.Equal(300, PlayerPrefs.GetInt("CoinsHave"));
		Assert.Contains("CashText: CASH:5300\n", shown);
		Assert.Contains("picture PlayButton\n", shown);
	}

	[Fact]
	public void ThreeRewardedVideosUnlockTheSecondCharacter()
	{
		Game.Start();
		Game.Do("load CrocsSelectD", "wait 0.1", "press CrocodileSelect NextCroc");
		// After two of three videos the counter shows one to go. The third video flips the second
		// digit, shows Play and leaves VideoForUpgrade2 at 5.
		string shown = Game.Do("press CrocodileSelect WatchRewardedVideo 2", "press CrocodileSelect WatchRewardedVideo 2", "look");
		Assert.Contains("Btn_3VideoCount: Watch 1 Videos  /  to Unlock Croc\n", shown);
		Assert.Equal("10000", PlayerPrefs.GetString("TotalUnlocked_Croc"));
		shown = Game.Do("press CrocodileSelect WatchRewardedVideo 2", "look");
		Assert.Equal("11000", PlayerPrefs.GetString("TotalUnlocked_Croc"));
		Assert.Contains("picture PlayButton\n", shown);
		Assert.Equal(5, PlayerPrefs.GetInt("VideoForUpgrade2"));

		// Five WatchSuccess calls unlock the third character. Ten videos on the next one bring the
		// string to 11110.
		Game.Do(new[] { "press CrocodileSelect NextCroc" }.Concat(Enumerable.Repeat("press CrocodileSelect WatchSuccess", 5)).ToArray());
		Assert.Contains("picture PlayButton\n", Game.Do("look"));
		Game.Do(new[] { "press CrocodileSelect NextCroc" }.Concat(Enumerable.Repeat("press CrocodileSelect WatchRewardedVideo 4", 10)).ToArray());
		Assert.Equal("11110", PlayerPrefs.GetString("TotalUnlocked_Croc"));
	}

	[Fact]
	public void PlayGoesToTheLevelSelectAndBackGoesToTheMenu()
	{
		Game.Start();
		// Play leads to the level select and Back leads to the menu, each after a delayed load.
		Game.Do("load CrocsSelectD", "press CrocodileSelect PlayButtonPressedAtCrocSelect", "wait 1.5");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Game.Do("load CrocsSelectD", "press CrocodileSelect BackBtn_Pressed", "wait 1.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectShowsLocksAndStartsAnUnlockedLevelThroughLoading()
	{
		Game.Start();
		// With three levels unlocked, three Next clicks reach locked level 4 near camera x -30,
		// where the hidden selector does nothing. Two clicks reach level 3, which is saved as
		// Level and started through Loading.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		PlayerPrefs.SetInt("CoinsHave", 250);
		Assert.Contains("CashText: CASH:250\n", Game.Do("load LevelSelection", "look"));
		string shown = Game.Do("click NextButton", "click NextButton", "click NextButton", "wait 2", "look");
		Assert.Contains("picture LevelLock\n", shown);
		Assert.InRange(GameObject.Find("Main Camera").transform.position.x, -30.5f, -29.5f);
		Game.Do("click HiddenSelector");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Game.Do("click Back", "wait 1.5");
		Assert.Equal("CrocsSelectD", Application.loadedLevelName);

		Game.Do("load LevelSelection", "click NextButton", "click NextButton", "click HiddenSelector");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Contains("TaskText: TASK : Kill 3 people\n", Game.Do("wait 2.5", "look"));
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectStopsAtTheLastLevel()
	{
		Game.Start();
		PlayerPrefs.SetInt("LevelsUnlocked", 15);
		// Fifteen clicks are one more than the fourteen from level 1 to 15. The next button is
		// gone, and selecting saves 15.
		string shown = Game.Do("load LevelSelection", "click NextButton", "click NextButton", "click NextButton", "click NextButton",
			"click NextButton", "click NextButton", "click NextButton", "click NextButton", "click NextButton", "click NextButton",
			"click NextButton", "click NextButton", "click NextButton", "click NextButton", "click NextButton", "look");
		Assert.DoesNotContain("picture NextButton", shown);
		Game.Do("click HiddenSelector");
		Assert.Equal(15, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void TheEarlierSelectBuysWithScoreAndSendsTheShortToTheStore()
	{
		Game.Start();
		// Score pays here: 1500 minus the 1200 cost leaves 300 and sets CrocUStatus2 to 1. One
		// step moves the camera to about x -10.
		PlayerPrefs.SetInt("TotalScore", 1500);
		string shown = Game.Do("load SelectMe", "click NextButton", "wait 3", "look");
		Assert.Contains("PriceLable: Cost :$1200\n", shown);
		Assert.InRange(GameObject.Find("Main Camera").transform.position.x, -10.5f, -9.5f);
		Assert.Contains("picture Lock\n", shown);
		Game.Do("click BuyButn");
		Assert.Equal(300, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("CrocUStatus2"));

		// Selecting the bought character records Croc2 and loads the level select.
		Game.Do("click HiddenSelector", "wait 1.5");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal("Croc2", SelectMe.SelectedCroc);

		// Buying the character two steps on with only 300 score left sends the game to the menu
		// with the store shown.
		Game.Do("load SelectMe", "click NextButton", "click NextButton", "click BuyButn", "wait 3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("Price1: BUY\n", Game.Do("look"));
	}
}
