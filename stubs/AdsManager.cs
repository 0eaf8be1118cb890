// Stand-in for the maker's ad wrapper (AdsManager), not rebuilt: it prints what it is asked. A
// rewarded video stands for one watched to its end and hands its reward on to the game.
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public enum RewardType { Unlock, Coins }

public class AdsManager : MonoBehaviour
{
	public class Product
	{
		public string id;
	}

	public static AdsManager Instance;

	/// <summary>Coins that one watched free-coins video gives.</summary>
	public const int FreeCoinsReward = 100;

	/// <summary>The store's four products, indexes 0 to 3 as ButtonActHandler uses them.</summary>
	public Product[] productIds =
	{
		new Product { id = "product0" }, new Product { id = "product1" },
		new Product { id = "product2" }, new Product { id = "product3" },
	};

	public float levelCompleteAdDelay = 1f;
	public float levelFailAdDelay = 1f;

	void Awake()
	{
		Instance = this;
	}

	public void SetStatus(ReachedPage page, int value = 0)
	{
		System.Console.WriteLine("ads: page " + page);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay)
	{
		System.Console.WriteLine("ads: page " + page + " after " + delay + " s");
	}

	public void ShowRateDialog(int level)
	{
		System.Console.WriteLine("ads: rate dialog at level " + level);
	}

	public void ShowShareDialog(int level)
	{
		System.Console.WriteLine("ads: share dialog at level " + level);
	}

	public void ShowMoreGames()
	{
		System.Console.WriteLine("ads: more games");
	}

	public void ShowRewardedVideo(RewardType reward)
	{
		System.Console.WriteLine("ads: rewarded video watched (" + reward + ")");
		if (reward == RewardType.Unlock)
			CrocodileSelect.Instance.VideoWatchedSuccessfully();
		else
			StoreManager.AddCash(FreeCoinsReward);
	}
}
