// Replacement for the community ArrayPrefs script (PlayerPrefsX): int arrays kept in PlayerPrefs,
// written as their values joined by commas.
using UnityEngine;

public static class PlayerPrefsX {

	public static void SetIntArray (string key, int[] intArray) {
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	// An empty array when the key is not saved.
	public static int[] GetIntArray (string key) {
		string saved = PlayerPrefs.GetString(key);
		if(saved == "") return new int[0];
		return System.Array.ConvertAll(saved.Split(','), int.Parse);
	}
}
