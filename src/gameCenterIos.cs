/*
 * Reports a score to the leaderboard named by leaderboardID through Social, ignoring the result;
 * Awake publishes the component as the static Instance.
 */
using UnityEngine;

public class gameCenterIos : MonoBehaviour
{
	public string leaderboardID = "bestScore";

	private static gameCenterIos _instance;
	public static gameCenterIos Instance{ get{ return _instance; } }

	void Awake()
	{
		_instance = this;
	}

	public void SendScore(int score)
	{
		Social.ReportScore (score, leaderboardID, success => { });
	}
}
