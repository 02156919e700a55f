// Stand-in for the Anti-Cheat Toolkit's obscured types: values are kept as they are, with no
// encoding, and the prefs are handed on to PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int value;

		public static implicit operator ObscuredInt (int value) { return new ObscuredInt { value = value }; }
		public static implicit operator int (ObscuredInt obscured) { return obscured.value; }

		public override string ToString () { return value.ToString (); }
	}

	public static class ObscuredPrefs
	{
		public static int GetInt (string key, int defaultValue) { return PlayerPrefs.GetInt (key, defaultValue); }
		public static void SetInt (string key, int value) { PlayerPrefs.SetInt (key, value); }
	}
}
