/*
 * Shows an AdColony video ad for the lose zone's id when ShowAddLose is called; Awake publishes
 * the component as the static Instance.
 */
using UnityEngine;

public class adshow : MonoBehaviour
{
	public ADCVideoZone loseZone = new ADCVideoZone ("loseVideoZone", ADCVideoZoneType.Interstitial);

	private static adshow _instance;
	public static adshow Instance{ get{ return _instance; } }

	void Awake()
	{
		_instance = this;
	}

	public void ShowAddLose()
	{
		AdColony.ShowVideoAd (loseZone.zoneId);
	}
}
