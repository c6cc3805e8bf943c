/*
 * Initializes the popup library on start and shows its popup from a bottom-left MORE GAME button.
 */
using UnityEngine;

public class moregame : MonoBehaviour {
	
	void Start () {
		appnextAndroid.init("YOUR_APPNEXT_MOREGAME_PLACEMENT_ID");
	}
	
	void OnGUI () {
		if (GUI.Button(new Rect(10, Screen.height - 70, 150, 60), "MORE GAME")) {
			appnextAndroid.showPopup();
		}
	}
}
