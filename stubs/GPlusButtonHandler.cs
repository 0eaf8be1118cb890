// Stand-in for the maker's sign-in button wrapper (GPlusButtonHandler), not rebuilt: it prints
// whether the button is shown.
using UnityEngine;

public class GPlusButtonHandler : MonoBehaviour
{
	public static GPlusButtonHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		System.Console.WriteLine("play games: sign-in button shown");
	}

	public void Hide()
	{
		System.Console.WriteLine("play games: sign-in button hidden");
	}
}
