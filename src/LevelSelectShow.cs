/*
 * Exposes the level-select instance and, on start, shows StoreManager's combined cash total.
 */
using UnityEngine;

public class LevelSelectShow : MonoBehaviour {

	public static LevelSelectShow Instance;
	public UnityEngine.UI.Text Cash_Avail;

	// Use this for initialization
	void Start () {
		Instance = this;
		Cash_Avail.text = "CASH:"+StoreManager.GetCash().ToString();
	}
}
