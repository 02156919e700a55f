/*
 * Handles the Escape key (the Android back button) for whichever panel carries this script,
 * picking the action by the GameObject's own name and switching panels held by BascketController.
 */
using UnityEngine;

public class BackDeviceBtn : MonoBehaviour
{
	void Update ()
	{
		// Every active object with this script sees the same key release, so each panel reacts on
		// its own in that frame.
		if (Input.GetKeyUp(KeyCode.Escape)==true) { 
			switch(gameObject.name)
			{
			case "PanelMainMenu":
				BascketController.Instance.ballSpherCollider.enabled = false;
				BascketController.Instance.quitGamePanel.SetActive (true);
				BascketController.Instance.mainMenuPanel.SetActive (false);
				break;
			case "PanelBuy":
				BascketController.Instance.ballSpherCollider.enabled = true;
				BascketController.Instance.mainMenuPanel.SetActive (true);
				BascketController.Instance.buyMenuPanel.SetActive (false);
				break;
			case "PanelQuitGame":
				// If puseInGame is hidden the main menu comes back; during play only the dialog
				// closes.
				if (BascketController.Instance.puseInGame.activeSelf==false) {
					BascketController.Instance.ballSpherCollider.enabled = true;
					BascketController.Instance.mainMenuPanel.SetActive (true);
					BascketController.Instance.quitGamePanel.SetActive (false);
				} else {
					BascketController.Instance.ballSpherCollider.enabled = true;
					BascketController.Instance.quitGamePanel.SetActive (false);
				}
				break;
			case "PuseInGame":
				BascketController.Instance.ballSpherCollider.enabled = false;
				BascketController.Instance.quitGamePanel.SetActive (true);
				break;
			}
		}
	}
}
