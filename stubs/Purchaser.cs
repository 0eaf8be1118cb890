// Stand-in for the maker's billing wrapper (Purchaser), not rebuilt: every purchase is refused as
// unpaid and grants nothing.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	void Awake()
	{
		Instance = this;
	}

	public void BuyProductID(int index)
	{
		System.Console.WriteLine("store: " + AdsManager.Instance.productIds[index].id + " refused, not paid");
	}
}
