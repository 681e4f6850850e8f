// Stand-in for NGUI, the Unity UI library: NGUITools.SetActive/GetActive, UISprite, UILabel and
// UIScrollBar with the members the game's scripts set. Nothing is drawn.
using UnityEngine;

public static class NGUITools {

	public static void SetActive (GameObject go, bool state) {
		if(go != null) go.SetActive(state);
	}

	public static bool GetActive (GameObject go) {
		return go != null && go.activeInHierarchy;
	}
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UIScrollBar : MonoBehaviour {
	public float value;
}
