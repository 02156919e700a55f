/*
 * Holds the game's sound effects as public AudioSource fields, one per sound, and publishes the
 * newest Sounds component through the static Instance that Awake sets.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
	public AudioSource startGameBall;
	public AudioSource faildBall;
	public AudioSource barkhordSibl;
	public AudioSource barkhordSabad;
	public AudioSource scoreTake;
	public AudioSource cheerScore;
	public AudioSource coinsTake;

	private static Sounds _instance;
	public static Sounds Instance{ get{ return _instance; } }

	void Awake()
	{
		_instance = this;
	}
}
