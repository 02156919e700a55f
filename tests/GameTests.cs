/*
 * Each test rebuilds the scene with Scene.Build, which wipes the engine's static objects, time,
 * prefs and reported scores. It then plays command lines through Scene.Play, one frame each, and
 * checks texts, panels, sounds, collider and renderer states and stored totals through
 * BascketController.Instance.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The engine's stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Each Build makes a new controller whose Awake replaces Instance, so this always reads the
	/// current scene's controller.
	/// </summary>
	static BascketController Game { get { return BascketController.Instance; } }

	static void Play (params string[] lines)
	{
		foreach (string line in lines) {
			Scene.Play (line);
		}
	}

	[Fact]
	public void StartShowsStoredCoinsBestAndBalls ()
	{
		Scene.Build ();
		// Prefs are set after Build, which clears them, and before GameStart reads them.
		ObscuredPrefs.SetInt ("coinBasket", 7);
		ObscuredPrefs.SetInt ("bestScore", 12);
		ObscuredPrefs.SetInt ("ballPlayNow", 1);
		ObscuredPrefs.SetInt ("buyBall0", Game.buyBallNo);
		Play ("GameStart");
		Assert.Equal ("7", Game.coinPoitShow.text);
		Assert.Equal ("12", Game.bestScoreShowTxt.text);
		Assert.Same (Game.ballMaterials [1], Game.ball.GetComponent<MeshRenderer> ().material);
		Assert.Same (Game.ballSpriteBuyMenu [1], Game.imgBallPlayBuyMenu.sprite);
		Assert.False (Game.ballBuyImgGameObject [0].activeSelf);
		Assert.True (Game.ballBuyImgGameObject [1].activeSelf);
	}

	[Fact]
	public void ThrowScoresOnceAndTheBallComesBack ()
	{
		Scene.Build ();
		Play ("down 0 0", "up 0 50");
		// 0.5 world units held for 0.02 s, z the drag length: 25 per axis, times 100, for 0.02 s.
		Rigidbody body = Game.ball.GetComponent<Rigidbody> ();
		Assert.Equal (50, body.velocity.y, 1);
		Assert.Equal (50, body.velocity.z, 1);
		// The second goal in the same throw adds nothing: the score stays "02" and only one score
		// is reported.
		Play ("hit Goal", "hit Goal");
		Assert.Equal ("02", Game.pointShow.text);
		Assert.Equal ("2", Game.bestScoreShowTxt.text);
		Assert.Equal (new long [] { 2 }, Social.reported);
		// 4 s is 200 frames, enough for the ball to come back to the origin; a scoring throw keeps
		// its score.
		Play ("wait 4");
		Assert.Equal (Vector3.zero.ToString (), Game.ball.transform.position.ToString ());
		Assert.True (body.isKinematic);
		Assert.Equal (2, (int)Game.scoreNo);
		// A tap within one frame.
		Game.ball.SendMessage ("OnMouseDown");
		Game.ball.SendMessage ("OnMouseUp");
		Assert.Equal (0, body.velocity.z);
	}

	[Fact]
	public void CoinGiftShowsAfterTwoSecondsAndIsTakenOnce ()
	{
		Scene.Build ();
		Game.scoreNo = 8;
		// At 1.9 s the coin's collider is still off, so this hit is ignored and the coin stays
		// hidden.
		Play ("down 0 0", "up 0 50", "hit Goal", "wait 1.9", "hit Coin");
		Assert.False (Game.coinSprit.enabled);
		Play ("wait 0.2");
		Assert.True (Game.coinSprit.enabled);
		// Two hits in one throw give a single coin.
		Play ("hit Coin", "hit Coin");
		Assert.Equal ("1", Game.coinPoitShow.text);
		Assert.Equal (1, Game.CoinsInfo ());
	}

	[Fact]
	public void MissResetsTheRoundAndShowsTheLoseAd ()
	{
		Scene.Build ();
		Game.scoreNo = 4;
		// No goal is hit, so after 4 s the throw counts as a miss.
		Play ("down 0 0", "up 0 50", "wait 4");
		Assert.Equal (0, (int)Game.scoreNo);
		Assert.True (Game.mainMenuPanel.activeSelf);
		Assert.False (Game.puseInGame.activeSelf);
		Assert.True (Sounds.Instance.faildBall.isPlaying);
		Assert.Equal (adshow.Instance.loseZone.zoneId, AdColony.shownZone);
		// Setting the text by hand shows that the next press resets it to "00".
		Game.pointShow.text = "04";
		Play ("down 0 0");
		Assert.Equal ("00", Game.pointShow.text);
		Assert.True (Sounds.Instance.startGameBall.isPlaying);
	}

	[Fact]
	public void BackKeyWalksThePanels ()
	{
		Scene.Build ();
		Play ("esc");
		Assert.True (Game.quitGamePanel.activeSelf);
		Assert.False (Game.mainMenuPanel.activeSelf);
		Assert.False (Game.ballSpherCollider.enabled);
		Play ("esc");
		Assert.False (Game.quitGamePanel.activeSelf);
		Assert.True (Game.mainMenuPanel.activeSelf);
		// The show command finds the hidden buy panel because this engine's Find searches inactive
		// objects.
		Play ("hide PanelMainMenu", "show PanelBuy", "esc");
		Assert.False (Game.buyMenuPanel.activeSelf);
		Assert.True (Game.mainMenuPanel.activeSelf);
		// During a throw the main menu is hidden, so closing the quit panel returns to the game
		// and turns the ball's collider back on.
		Play ("down 0 0", "up 0 50", "esc");
		Assert.True (Game.quitGamePanel.activeSelf);
		Assert.False (Game.ballSpherCollider.enabled);
		Play ("esc");
		Assert.False (Game.quitGamePanel.activeSelf);
		Assert.False (Game.mainMenuPanel.activeSelf);
		Assert.True (Game.ballSpherCollider.enabled);
	}

	[Fact]
	public void BallHitsPlayTheirSoundsAndAnimations ()
	{
		Scene.Build ();
		Play ("hit ColliderGoul");
		Assert.True (Sounds.Instance.barkhordSabad.isPlaying);
		Assert.Equal ("play", Game.basket.lastTrigger);
		Play ("hit BasketBack");
		Assert.True (Sounds.Instance.barkhordSibl.isPlaying);
		Assert.Equal ("play", Game.basketBack.lastTrigger);
		Play ("hit Plan");
		Assert.True (Game.ball.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void FilmRewardCountsTheCoinsUp ()
	{
		Scene.Build ();
		Play ("AddCoinsMovie");
		Assert.Equal ("1", Game.coinPoitShow.text);
		Assert.True (Game.conterScoreCoinCounter.activeSelf);
		// The counter adds one a frame: 24 more frames reach 25 and the next one hides it, well
		// within the 50 frames of "wait 1".
		Play ("wait 1");
		Assert.Equal ("25", Game.coinPoitShow.text);
		Assert.False (Game.conterScoreCoinCounter.activeSelf);
	}

	[Fact]
	public void BuyAllBallsHidesEveryBuyImage ()
	{
		Scene.Build ();
		Play ("BuyAllBall");
		Assert.All (Game.ballBuyImgGameObject, image => Assert.False (image.activeSelf));
	}
}
