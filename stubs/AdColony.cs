// Stand-in for the AdColony ad network, an ad service that is not rebuilt here: it shows no ad,
// it keeps and prints the zone that was asked for.
using System;

public enum ADCVideoZoneType { Interstitial }

public static class AdColony
{
	public static string shownZone;

	public static bool ShowVideoAd (string zoneId)
	{
		shownZone = zoneId;
		Console.WriteLine ("ad " + zoneId);
		return true;
	}
}
