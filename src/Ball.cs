/*
 * Turns a press, drag and release on the ball into a throw, then after four seconds puts the ball
 * back and ends the run if the shot raised no score. Goal state and score live on
 * BascketController.Instance, which BascketGol updates during the shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour {

	public Camera cameraMain;
	int factor = 100;
	int lastScoreNo;
	bool isShooting;
	bool isLose;
	float startTime;
	private Vector3 startPos;
	private Vector3 firstPos;

	void Start ()
	{
		firstPos = transform.position;
		// Kinematic until a shot, so the ball stays on its start spot.
		GetComponent<Rigidbody> ().isKinematic = true;
	}

	private void OnMouseDown()
	{
		startTime = Time.time;
		startPos = Input.mousePosition;
		// Depth from the camera to the ball, so ScreenToWorldPoint returns a point in the ball's
		// plane.
		startPos.z = transform.position.z - cameraMain.transform.position.z;
		startPos = cameraMain.ScreenToWorldPoint (startPos);
		BascketController.Instance.mainMenuPanel.SetActive (false);
		if (isLose == true) {
			BascketController.Instance.pointShow.text = "00";
			Sounds.Instance.startGameBall.Play ();
		}
		isLose = false;
	}

	private void OnMouseUp()
	{
		if (isShooting==false) {
			Vector3 endPos = Input.mousePosition;
			endPos.z = transform.position.z - cameraMain.transform.position.z;
			endPos = cameraMain.ScreenToWorldPoint (endPos);

			Vector3 shootMove = endPos - startPos;
			// The drag length becomes forward depth, and dividing by the hold time, floored at one
			// frame so it is never zero, gives speed: a drag of (0,2,0) held 0.5 s gives (0,4,4)
			// and, with factor 100, a force of (0,400,400).
			shootMove.z = shootMove.magnitude;
			shootMove = shootMove / Mathf.Max (Time.time - startTime, Time.deltaTime);
			GetComponent<Rigidbody> ().isKinematic = false;
			isShooting = true;
			// Remembered so ReturnBall can tell whether this shot scored.
			lastScoreNo = BascketController.Instance.scoreNo;
			GetComponent<Rigidbody> ().AddForce (shootMove * factor);
			StartCoroutine (ReturnBall());
			BascketController.Instance.puseInGame.SetActive (true);
		}
	}

	IEnumerator ReturnBall()
	{
		yield return new WaitForSeconds (4f);
		// after 4 sec ball return first pozision
		transform.position = firstPos;
		GetComponent<Rigidbody> ().velocity = Vector3.zero;
		// after 4 sec
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Collider> ().enabled = true;
		isShooting = false;

		// An unchanged score means a miss: the score resets to 0, and the menu and the lose ad are
		// shown.
		if (lastScoreNo == BascketController.Instance.scoreNo) {
			BascketController.Instance.puseInGame.SetActive (false);
			BascketController.Instance.quitGamePanel.SetActive (false);
			BascketController.Instance.ballSpherCollider.enabled = true;
			BascketController.Instance.mainMenuPanel.SetActive (true);
			lastScoreNo = 0;
			BascketController.Instance.scoreNo = 0;
			isLose = true;
			Sounds.Instance.faildBall.Play ();
			adshow.Instance.ShowAddLose ();
		}
		// Cleared for the next shot, so BascketGol can count a goal again.
		BascketController.Instance.isGoul = false;
		BascketController.Instance.isCoinTake = false;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "BasketBack") {
			Sounds.Instance.barkhordSibl.Play ();
			BascketController.Instance.basketBack.SetTrigger ("play");
			BascketController.Instance.basket.SetTrigger ("play");
		} else if (collision.gameObject.name == "ColliderBackGoul") {
			Sounds.Instance.barkhordSibl.Play ();
		} else if (collision.gameObject.name == "ColliderGoul" || collision.gameObject.name == "ColliderBons") {
			Sounds.Instance.barkhordSabad.Play ();
			BascketController.Instance.basket.SetTrigger ("play");
		}
		if (collision.gameObject.name == "Plan" || collision.gameObject.name == "Base" || collision.gameObject.name == "Collider") {
			gameObject.GetComponent<AudioSource> ().Play();
		}
	}
}
