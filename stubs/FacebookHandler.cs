// Stand-in for the maker's share wrapper (FacebookHandler), not rebuilt: it prints the share.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Share()
	{
		System.Console.WriteLine("facebook: share");
	}
}
