// Stand-in for the maker's games-services wrapper (PlayGameServicesHandler), not rebuilt: it keeps
// the sign-in state, the pushed score and the unlocked achievements, and prints what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;

	bool signedIn;
	long bestScore;
	readonly SortedSet<int> achievements = new SortedSet<int>();

	void Awake()
	{
		Instance = this;
	}

	public bool IsSignedIn()
	{
		return signedIn;
	}

	public void PlayGamesButtonClick()
	{
		signedIn = !signedIn;
		Console.WriteLine("play games: " + (signedIn ? "signed in" : "signed out"));
	}

	public void PushScoreToLeaderBoard(long score, Action<bool> done)
	{
		bestScore = Math.Max(bestScore, score);
		Console.WriteLine("play games: score " + score + " pushed");
		if (done != null) done(true);
	}

	public void UnlockAchievement(int index)
	{
		achievements.Add(index);
		Console.WriteLine("play games: achievement " + index + " unlocked");
	}

	public void ShowLeaderBoard()
	{
		Console.WriteLine("play games: leaderboard, best score " + bestScore);
	}

	public void ShowAcheivements()
	{
		Console.WriteLine("play games: achievements unlocked: " + string.Join(", ", achievements));
	}
}
