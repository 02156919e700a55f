// Stands in for the Unity scene and the player's input: it builds the scene's objects in code
// and turns typed lines into the player's actions, one frame each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	// PuseInGame updates before PanelQuitGame, so that Escape can close the quit panel over a round.
	static string[] panelNames = { "PanelMainMenu", "PanelBuy", "PuseInGame", "PanelQuitGame" };
	/// <summary>
	/// Set by Build and used by Play for every pointer and hit command, so Build must run before
	/// any Play.
	/// </summary>
	static GameObject ball;

	/// <summary>
	/// The new object joins the engine's object list, and AddComponent runs the script's Awake at
	/// once, so singletons such as BascketController.Instance are set as soon as Make returns.
	/// </summary>
	static T Make<T> (string name) where T : Component, new () { return new GameObject (name).AddComponent<T> (); }

	public static void Build ()
	{
		// Wipes the objects, waiting coroutines, time, prefs and reported scores, so every Build
		// starts a fresh game.
		Engine.Clear ();
		GameObject[] panels = panelNames.Select (name => Make<BackDeviceBtn> (name).gameObject).ToArray ();
		ball = new GameObject ("Ball");
		ball.AddComponent<MeshRenderer> ();
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<AudioSource> ();
		// The sphere collider is the ball's only Collider, so Play's GetComponent<Collider>() on
		// the ball finds it.
		SphereCollider ballCollider = ball.AddComponent<SphereCollider> ();
		Ball script = ball.AddComponent<Ball> ();
		script.cameraMain = Make<Camera> ("Camera");
		script.cameraMain.transform.position = new Vector3 (0, 1, -10);
		// A trigger collider makes "hit Goal" send OnTriggerEnter to the Goal's scripts instead of
		// a collision to the ball.
		Make<BascketGol> ("Goal").gameObject.AddComponent<Collider> ().isTrigger = true;
		GameObject coin = Make<BascketCoin> ("Coin").gameObject;
		Collider coinCollider = coin.AddComponent<Collider> ();
		coinCollider.isTrigger = true;
		// Disabled, so "hit Coin" does nothing until the game turns the coin's collider on.
		coinCollider.enabled = false;
		// These objects carry only a plain collider, so "hit" on any of them sends
		// OnCollisionEnter to the ball.
		foreach (string name in new [] { "BasketBack", "ColliderBackGoul", "ColliderGoul", "ColliderBons", "Plan", "Base", "Collider" }) {
			Make<Collider> (name);
		}
		Sounds sounds = Make<Sounds> ("Sounds");
		// DeclaredOnly skips the inherited public fields such as enabled and gameObject, which
		// could not take an AudioSource; each sound object is named after its field, so printed
		// sound lines name the field.
		foreach (FieldInfo field in typeof (Sounds).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			field.SetValue (sounds, Make<AudioSource> (field.Name));
		}
		Make<adshow> ("adshow");
		Make<gameCenterIos> ("gameCenterIos");
		GameObject counter = Make<CounterScore_StorePanel> ("conterScoreCoinCounter").gameObject;
		// Only the main menu stays active; inactive objects get no Start or Update from
		// Engine.Frame.
		foreach (GameObject hidden in panels.Skip (1).Append (counter)) {
			hidden.SetActive (false);
		}

		// BascketController's Awake has already run here, before these fields are set, and its
		// Start waits for the first frame below.
		BascketController controller = Make<BascketController> ("BascketController");
		controller.pointShow = Make<TextMesh> ("pointShow");
		controller.coinPoitShow = Make<TextMesh> ("coinPoitShow");
		controller.coinSprit = coin.AddComponent<SpriteRenderer> ();
		controller.coinCollider = coinCollider;
		controller.ballSpherCollider = ballCollider;
		controller.BasketAnimator = Make<Animator> ("BasketAnimator");
		controller.coinAnimator = Make<Animator> ("coinAnimator");
		controller.basketBack = Make<Animator> ("basketBack");
		controller.basket = Make<Animator> ("basket");
		controller.cheersAnimator = new [] { Make<Animator> ("cheers") };
		controller.viewerAnimator = new [] { Make<Animator> ("viewer") };
		controller.ball = ball;
		controller.mainMenuPanel = panels [0];
		controller.buyMenuPanel = panels [1];
		controller.puseInGame = panels [2];
		controller.quitGamePanel = panels [3];
		controller.conterScoreCoinCounter = counter;
		controller.ballBuyImgGameObject = new [] { new GameObject ("ballBuyImg0"), new GameObject ("ballBuyImg1") };
		controller.ballMaterials = new [] { new Material (), new Material () };
		controller.bestScoreShowTxt = Make<Text> ("bestScoreShowTxt");
		controller.imgBallPlayBuyMenu = Make<Image> ("imgBallPlayBuyMenu");
		controller.ballSpriteBuyMenu = new [] { new Sprite (), new Sprite () };
		// The first frame runs Start on every active script, after all the wiring above.
		Engine.Frame (0.02f);
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Runs one command and then one 0.02 s frame; a first word that matches no case is taken as a
	/// public BascketController method with no parameters, and a name with no such method throws.
	/// </summary>
	public static void Play (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words [0]) {
		case "down":
		case "up":
			// Set before the message so the handler reads this press position; "up 0 50" is 50
			// pixels, which the camera turns into 0.5 world units.
			Input.mousePosition = new Vector3 (Number (words [1]), Number (words [2]), 0);
			// As Unity's pointer test: only a ball whose collider is on takes the press.
			if (words [0] == "up" || ball.GetComponent<Collider> ().enabled) {
				ball.SendMessage (words [0] == "down" ? "OnMouseDown" : "OnMouseUp");
			}
			break;
		case "hit":
			GameObject target = GameObject.Find (words [1]);
			Collider collider = target.GetComponent<Collider> ();
			// A disabled collider ignores the hit, but the frame at the end of Play still runs.
			if (!collider.enabled) {
				break;
			}
			if (collider.isTrigger) {
				target.SendMessage ("OnTriggerEnter", ball.GetComponent<Collider> ());
			} else {
				ball.SendMessage ("OnCollisionEnter", new Collision { gameObject = target });
			}
			break;
		case "esc":
			// Updates in this command's frame see the key through GetKeyUp; Engine.Frame then
			// clears it, so each "esc" is one release.
			Input.released = KeyCode.Escape;
			break;
		case "show":
		case "hide":
			// Works on hidden objects too, because this engine's Find also searches inactive ones.
			GameObject.Find (words [1]).SetActive (words [0] == "show");
			break;
		case "wait":
			// Starts at 1 because Play adds one more frame at the end: "wait 4" gives 199 frames
			// here plus 1, that is 200 frames or 4.00 s.
			for (int frame = 1; frame < Math.Round (Number (words [1]) / 0.02f); frame++) {
				Engine.Frame (0.02f);
			}
			break;
		default:
			typeof (BascketController).GetMethod (words [0]).Invoke (BascketController.Instance, null);
			break;
		}
		Engine.Frame (0.02f);
	}

	public static void Main ()
	{
		Build ();
		// Reads commands until input ends; blank lines are skipped and cost no frame.
		for (string line; (line = Console.ReadLine ()) != null;) {
			if (line.Trim () == "") {
				continue;
			}
			Play (line);
			BascketController game = BascketController.Instance;
			// Prints the state after each command, with the active panels listed in panelNames
			// order.
			Console.WriteLine ("score " + game.pointShow.text + " coins " + game.coinPoitShow.text + " best " + game.bestScoreShowTxt.text
				+ " panels " + string.Join (",", panelNames.Where (name => GameObject.Find (name).activeSelf))
				+ " coin " + (game.coinSprit.enabled ? "on" : "off")
				+ " buy " + game.ballBuyImgGameObject.Count (image => image.activeSelf) + " ball " + ball.transform.position);
		}
	}
}
