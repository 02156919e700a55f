/*
 * Central game state that other scripts reach through the static Instance, set in Awake and
 * cleared in OnDestroy. It keeps the current score and UI references, and persists coins, best
 * score, bought balls and the chosen ball in ObscuredPrefs under keys such as coinBasket,
 * bestScore, buyBall plus an index, and ballPlayNow. Start calls GameStart, which resets the
 * displays from those stored values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BascketController : MonoBehaviour
{
	public TextMesh pointShow;
	public TextMesh coinPoitShow;
	public SpriteRenderer coinSprit;
	public Collider coinCollider;
	public SphereCollider ballSpherCollider;
	public bool isGoul;
	public bool isCoinTake;
	public Animator BasketAnimator;
	public Animator coinAnimator;
	public Animator basketBack;
	public Animator basket;
	public Animator[] cheersAnimator;
	public Animator[] viewerAnimator;
	public GameObject ball;
	//main menu
	public GameObject mainMenuPanel;
	public GameObject buyMenuPanel;
	public GameObject conterScoreCoinCounter;
	public GameObject quitGamePanel;
	public GameObject puseInGame;
	public GameObject[] ballBuyImgGameObject;

	public ObscuredInt scoreNo = 0;
	public ObscuredInt scoreAdd = 2;
	public ObscuredInt bestScoreGame = 0;
	public ObscuredInt buyBallNo = 112;
	public ObscuredInt priceCoinBall = 50;
	public ObscuredInt manyCounterUse = 0;

	public Material[] ballMaterials;
	public Text bestScoreShowTxt;
	public Image imgBallPlayBuyMenu;
	public Sprite[] ballSpriteBuyMenu;

	[HideInInspector]
	public string instagramLink = "https://instagram.com/_u/exampledev";
	[HideInInspector]
	public string moreGameLink = "http://cafebazaar.ir/developer/examplestudio";
	[HideInInspector]
	public string rateLink = "com.examplestudio.basketball";

	private static BascketController _instance;
	public static BascketController Instance{ get{ return _instance; } }

	void Awake()
	{
		_instance = this;
	}

	void OnDestroy()
	{
		_instance = null;
	
	}

	void Start () {
		GameStart ();
	}

	public void GameStart()
	{
		foreach (Animator a in cheersAnimator) {
			a.SetTrigger ("Start");
		}

		foreach (Animator a in viewerAnimator) {
			a.SetTrigger ("Start");
		}
		coinPoitShow.text = ObscuredPrefs.GetInt("coinBasket",0).ToString();
		pointShow.text = "00";
		coinSprit.enabled = false;
		ShowBestScore ();
		ShowBallsFree ();
		ShowBallPlayNow ();
	}

	public void AddScoreInGame(int NoAdd)
	{
		scoreNo += NoAdd;
		// Scores under 10 get a leading zero, so 4 shows as 04.
		if (scoreNo < 10) {
			pointShow.text = "0" + scoreNo.ToString ();
		} else {
			pointShow.text = scoreNo.ToString ();
		}
		BasketAnimator.SetTrigger ("Play");
		foreach (Animator a in cheersAnimator) {
			a.SetTrigger ("Goal");
		}
		foreach (Animator a in viewerAnimator) {
			a.SetTrigger ("Goal");
		}
		// Coin gifts and the best score are checked after every goal with the new total.
		ShowCoinGift (scoreNo);
		BestScoreSave (scoreNo);
		Sounds.Instance.scoreTake.Play ();
		Sounds.Instance.cheerScore.Play ();
	}

	public void BestScoreSave(int scoreBest) // save in gmae for Ranking
	{
		int bestScore = ObscuredPrefs.GetInt ("bestScore", 0);
		if (bestScore < scoreBest) {
			ObscuredPrefs.SetInt ("bestScore", scoreBest);
			bestScoreGame = scoreBest; //Ranking
			ShowBestScore ();
		}
		// The stored best is sent on every call, even when it did not improve.
		gameCenterIos.Instance.SendScore(ObscuredPrefs.GetInt ("bestScore", 0));
	}

	public void ShowBestScore()
	{
		bestScoreGame = ObscuredPrefs.GetInt ("bestScore", 0);
		bestScoreShowTxt.text = bestScoreGame.ToString ();
	}

	public void AddCoinsInGame(int NoCoinAdd)
	{
		int CoinBasket = ObscuredPrefs.GetInt ("coinBasket", 0);
		CoinBasket += NoCoinAdd;
		coinPoitShow.text = CoinBasket.ToString ();
		coinAnimator.SetTrigger ("PlayMove");
		ObscuredPrefs.SetInt ("coinBasket", CoinBasket);
		Sounds.Instance.coinsTake.Play ();
	}

	public void AddCoinsMovie()
	{
		manyCounterUse = CoinsInfo ();
		// Overwrites the stored coins with the current coins plus half the ball price, so the
		// default price of 50 gives a gain of 25.
		ObscuredPrefs.SetInt ("coinBasket", manyCounterUse + priceCoinBall/2);
		conterScoreCoinCounter.SetActive (true);
		CounterScore_StorePanel.Instance.isBuyScore = true;
	}

	public int CoinsInfo()
	{
		return ObscuredPrefs.GetInt ("coinBasket", 0);
	}

	public void ShowCoinGift(int score)
	{
		// Matches only when score equals i*10 for i from 0 to 99, so 20 or 990 start the coin gift
		// and 25 does not.
		for (int i = 0; i < 100; i++) {
			int difference = score - i*10;
			if (difference == 0) {
				StartCoroutine(WaitToShowCoinGift ());
			}
		}
	}

	IEnumerator WaitToShowCoinGift()
	{
		// after 2 sec show coin
		yield return new WaitForSeconds (2);
		// The coin becomes visible and collectable two seconds after a multiple-of-ten score.
		coinSprit.enabled = true;
		coinCollider.enabled = true;
	}

	//atufe store
	public void BuyAllBall()
	{
		for (int i = 0; i < ballBuyImgGameObject.Length; i++) {
			// A slot counts as bought when its buyBall key equals buyBallNo, so writing that value
			// marks every slot.
			ObscuredPrefs.SetInt ("buyBall" + i.ToString(), buyBallNo);
		}
		ShowBallsFree ();
	}

	public void ShowBallsFree()
	{
		for (int i = 0; i < ballBuyImgGameObject.Length; i++) {
			// Each slot's image is shown first, then hidden if that slot is bought.
			ballBuyImgGameObject [i].SetActive (true);
			if (ObscuredPrefs.GetInt ("buyBall" + i.ToString(), 0) == buyBallNo) {
				ballBuyImgGameObject [i].SetActive (false);
			}
		}
	}

	public void ShowBallPlayNow()
	{
		int BallPlayNow = ObscuredPrefs.GetInt ("ballPlayNow", 0);
		// The same stored index selects from both arrays, so each needs an entry for any index
		// saved under ballPlayNow.
		ball.GetComponent<MeshRenderer>().material = ballMaterials [BallPlayNow];
		imgBallPlayBuyMenu.sprite = ballSpriteBuyMenu [BallPlayNow];
		ShowBallsFree ();
	}
}
