/*
 * Plays levels through the text host and checks driving, scoring, time, pausing, completion and
 * failure. The checks look at the printed scene, at PlayerPrefs and at static game state such as
 * GameManager.TargetsFinished and Controller.Health. Each test first resets through Game.Start or
 * StartLevel, because that state outlives a single scene. Kills and hits are made with trigger and
 * collide commands instead of real contact, and waits advance scaled time.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Returns everything printed by the load, the 1.1-second wait, the look and the TaskClose
	/// click; the first test finds the task text in it.
	/// </summary>
	static string StartLevel(int level)
	{
		Game.Start();
		return Game.Do("load Level" + level, "wait 1.1", "look", "click TaskClose");
	}

	/// <summary>
	/// Find sees only active objects, so a missing or hidden name throws NullReferenceException
	/// here instead of failing an assert.
	/// </summary>
	static Vector3 Where(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void DrivingTurningBitingAndEatingPeopleScore()
	{
		Assert.Contains("TaskText: TASK : Kill 3 people\n", StartLevel(2));
		Game.Do("key UpArrow 1");
		// One second of UpArrow must carry the croc to a z between 12 and 13.5, a band rather than
		// an exact distance.
		Assert.InRange(Where("Croc").z, 12f, 13.5f);
		Assert.True(Where("Main Camera").z > 0f);
		Game.Do("axis Horizontal 1 1");
		// A second of full Horizontal turns it to about 40 degrees of yaw, read back through
		// eulerAngles in the 0 to 360 range.
		Assert.InRange(GameObject.Find("Croc").transform.eulerAngles.y, 39f, 41f);
		Game.Do("axis Vertical -1 0.5");
		// Half a second of Vertical at -1 must take it back below 12.
		Assert.True(Where("Croc").z < 12f);

		Assert.Contains("playing biteHigh", Game.Do("key Space 0.1", "look"));
		Assert.Contains("playing idle", Game.Do("wait 2", "look"));

		// The woman is tilted 30 degrees about z, and 0.1 seconds later her roll must read exactly
		// 0.
		GameObject.Find("Woman").transform.rotation = Quaternion.Euler(0f, 0f, 30f);
		Game.Do("wait 0.1");
		Assert.Equal(0f, GameObject.Find("Woman").transform.eulerAngles.z);

		// The +100 pop shows at once, but the kill counter and the score HUD are checked only
		// after a further 0.2 seconds.
		Assert.Contains("ScorePop: +100\n", Game.Do("trigger Man Croc", "look"));
		string hud = Game.Do("wait 0.2", "look");
		Assert.Contains("CounterText: Kills :1/3\n", hud);
		Assert.Contains("ScoreHUD: Score:100\n", hud);
		// Only the prefix is checked, so any reading from 01:00 to 01:09 passes.
		Assert.Contains("TimerText: Time 01:0", hud);

		// Standing on Ground must give the walking sound, and standing on Water the swimming one.
		Assert.Contains("sound: CROCODILE WALK", Game.Do("stay Croc Ground", "key UpArrow 0.2"));
		Assert.Contains("sound: CROCODILE SWIM", Game.Do("stay Croc Water", "key UpArrow 0.2"));
	}

	[Fact]
	public void TheShooterIsWorthTwoHundredAndACrateScoresOnce()
	{
		StartLevel(2);
		Game.Do("trigger Shooter Croc", "wait 0.2");
		// The shooter alone is worth 200 and counts as one finished target.
		Assert.Equal(200, PlayerPrefs.GetInt("LevelScore"));
		Assert.Equal(1, GameManager.TargetsFinished);

		Game.Do("collide Croc Crate");
		int crate = PlayerPrefs.GetInt("LevelScore") - 200;
		// The crate's score varies, so it is derived: for example, a LevelScore of 220 gives 20.
		// The second collision must leave the total unchanged.
		Assert.Contains(crate, new[] { 10, 20, 30 });
		Assert.True(GameObject.Find("Crate").GetComponent<Rigidbody>().velocity.y > 0f);
		Game.Do("collide Croc Crate");
		Assert.Equal(200 + crate, PlayerPrefs.GetInt("LevelScore"));
	}

	[Fact]
	public void TheTaskPromptStopsTimeUntilClosed()
	{
		Game.Start();
		string help = Game.Do("load Level1", "wait 1", "look");
		Assert.DoesNotContain("picture HelpPop", help);
		help = Game.Do("wait 1.1", "look");
		Assert.Contains("picture HelpPop\n", help);
		// While the prompt is shown, time is stopped and touching AttackButn must start no bite.
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("playing biteHigh", Game.Do("touch AttackButn", "look"));
		Assert.DoesNotContain("picture HelpPop", Game.Do("click HelpOk", "look"));
		Assert.Equal(1f, Time.timeScale);

		// On Level4, clicking TaskPatch must leave time running.
		Game.Do("load Level4", "wait 1.1", "click TaskPatch");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void KillingTheTargetCompletesTheLevelAndNextGoesOn()
	{
		StartLevel(14);
		// TotalScore is seeded with 50 so the bonus can be derived. The three kills give a
		// LevelScore of 400 (100 + 100 + 200). A bonus of 560 would make TotalScore 1010, CASH
		// 1110 and the pushed score 1010.
		PlayerPrefs.SetInt("TotalScore", 50);
		Game.Do("trigger Man Croc", "trigger Woman Croc", "wait 0.2");
		// After the man and the woman the level is still loaded, so the shooter's kill is the one
		// that ends it.
		Assert.Equal("Level14", Application.loadedLevelName);
		string done = Game.Do("trigger Shooter Croc", "wait 1.5", "look");
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		// Completing level 14 unlocks up to 15.
		Assert.Equal(15, PlayerPrefs.GetInt("LevelsUnlocked"));
		int bonus = PlayerPrefs.GetInt("TotalScore") - 50 - 400;
		Assert.Contains(bonus, new[] { 560, 700 });
		Assert.Contains("LevelScore: Level Score  : 400", done);
		Assert.Contains("BonusScore: Bonus           : " + bonus, done);
		Assert.Contains("CashText: CASH:" + (100 + 450 + bonus), done);
		Assert.Contains("play games: score " + (450 + bonus) + " pushed", done);
		Assert.Contains("play games: achievement 5 unlocked", done);
		Assert.Contains("leaderboard, best score " + (450 + bonus), Game.Do("press ButtonActHandler LB_Pressed"));

		Game.Do("press LevelComplete Next_Pressed", "wait 1.5");
		Assert.Equal("Level15", Application.loadedLevelName);
		Assert.Equal(15, PlayerPrefs.GetInt("Level"));

		// With no play-games handler, LevelComplete must still load and print its bonus.
		PlayGameServicesHandler.Instance = null;
		Assert.Contains("BonusScore: ", Game.Do("load LevelComplete", "look"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsLaterOnesUnlocked()
	{
		StartLevel(3);
		// Ten levels are unlocked beforehand; completing level 3 must not lower that.
		PlayerPrefs.SetInt("LevelsUnlocked", 10);
		Game.Do("trigger Man Croc", "trigger Woman Croc", "trigger Shooter Croc", "wait 1.5");
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void FromTheLastLevelNextIsMovedOff()
	{
		StartLevel(15);
		Game.Do("trigger Man Croc", "trigger Woman Croc", "trigger Shooter Croc", "wait 1.5");
		string shown = Game.Do("wait 1", "look");
		Assert.Contains("picture NextButton (off screen)\n", shown);
		Assert.Contains("picture ShareButton\n", shown);
		// After the last level the count still rises to 16, and the Next button is moved off
		// screen instead of being hidden.
		Assert.Equal(16, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevelAndRetryAndHomeLeaveIt()
	{
		StartLevel(2);
		// After 138 further seconds the level is still on; the change to LevelFail must come
		// within the next second.
		Game.Do("wait 138");
		Assert.Equal("Level2", Application.loadedLevelName);
		// CASH stays at 100, as no kill was scored.
		Assert.Contains("CashText: CASH:100\n", Game.Do("wait 1", "look"));
		Assert.Equal("LevelFail", Application.loadedLevelName);
		Game.Do("press LevelFail Retry_Pressed");
		Assert.Equal("Level2", Application.loadedLevelName);
		Game.Do("load LevelFail", "press LevelFail Home_Pressed");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TenBulletsKillTheCroc()
	{
		StartLevel(2);
		Game.Do("key UpArrow 1.2");
		for (int hits = 0; hits < 10; hits++)
		{
			while (!GameObject.Find("Bullet(Clone)")) Game.Do("wait 0.1");
			Game.Do("collide Croc Bullet(Clone)");
			// Each bullet takes 10 from the health of 100, so the tenth hit leaves 0. The level
			// stays loaded while the death animation plays, and LevelFail follows within 2.5
			// seconds.
			Assert.Equal(90 - 10 * hits, Controller.Health);
			Assert.Equal("Level2", Application.loadedLevelName);
		}
		Assert.Contains("playing deathcrok", Game.Do("look"));
		Game.Do("wait 2.5");
		Assert.Equal("LevelFail", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndResumesRestartsOrGoesHome()
	{
		Game.Start();
		Game.Do("load Level2", "wait 1.1", "click PauseHUD");
		// Pausing while the task prompt is open must show no Resume button.
		Assert.DoesNotContain("picture Resume", Game.Do("look"));
		Game.Do("click TaskClose");
		string paused = Game.Do("click PauseHUD", "wait 1", "look");
		Assert.Contains("picture Resume\n", paused);
		// The pause screen hides the health bar and stops time.
		Assert.DoesNotContain("picture HealthBarFill", paused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("picture HealthBarFill\n", Game.Do("click Resume", "look"));
		Assert.Equal(1f, Time.timeScale);

		// A restart must reset the static count of finished targets to 0.
		Game.Do("trigger Man Croc", "wait 0.2", "click PauseHUD", "click Restart", "wait 0.1");
		Assert.Equal(0, GameManager.TargetsFinished);
		Assert.Equal("Level2", Application.loadedLevelName);
		Game.Do("wait 1.1", "click TaskClose", "click PauseHUD", "click HomePause");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Going home from the pause screen must set time running again.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheEarlierResultsScreenAddsScoreAndBonusAndGoesHome()
	{
		StartLevel(3);
		Game.Do("trigger Man Croc", "wait 0.2", "load GameWin");
		// One 100-point kill and an early GameWin must leave TotalScore at 220 or 250.
		Assert.Contains(PlayerPrefs.GetInt("TotalScore"), new[] { 220, 250 });
		Game.Do("wait 2.1", "click Home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
