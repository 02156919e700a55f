using UnityEngine;

public class CounterScore_StorePanel : MonoBehaviour
{
	public bool isBuyScore;

	private static CounterScore_StorePanel _instance;
	public static CounterScore_StorePanel Instance{ get{ return _instance; } }

	void Awake()
	{
		_instance = this;
	}

	void Update ()
	{
		// Counts the coin text up by one a frame to the stored total, then hides the counter.
		if (isBuyScore == true) {
			int coinsShown = int.Parse (BascketController.Instance.coinPoitShow.text);
			if (coinsShown < BascketController.Instance.CoinsInfo ()) {
				BascketController.Instance.coinPoitShow.text = (coinsShown + 1).ToString ();
			} else {
				isBuyScore = false;
				gameObject.SetActive (false);
			}
		}
	}
}
