/*
 * Any collider entering this trigger adds scoreAdd once per shot; isGoul blocks repeats until Ball
 * resets it.
 */
using UnityEngine;

public class BascketGol : MonoBehaviour 
{
	void OnTriggerEnter(Collider collider)
	{
		if (BascketController.Instance.isGoul == false) {
			BascketController.Instance.isGoul = true;
			BascketController.Instance.AddScoreInGame(BascketController.Instance.scoreAdd);
		}
	}
}
