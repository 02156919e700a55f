using UnityEngine;

public class BascketCoin : MonoBehaviour 
{
	void OnTriggerEnter(Collider collider)
	{
		// isCoinTake lets one throw take the coin once; Ball clears it when the ball returns.
		if (BascketController.Instance.isCoinTake == false) {
			BascketController.Instance.isCoinTake = true;
			BascketController.Instance.coinSprit.enabled = false;
			BascketController.Instance.coinCollider.enabled = false;
			BascketController.Instance.AddCoinsInGame (1);
		}
	}
}
