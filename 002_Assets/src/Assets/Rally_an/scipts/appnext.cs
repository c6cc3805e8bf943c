/*
 * Alternates ads on hits against objects tagged "bar", showing a popup and then an interstitial,
 * and saves the toggle in PlayerPrefs so it carries across launches.
 */
using UnityEngine;

public class appnext : MonoBehaviour {
	int addC;
	// Initializing Appnext Library: Pass Your Placement ID to the init() Method.
	void Start () {
		addC = PlayerPrefs.GetInt("ADC",0);
		appnextAndroid.init("YOUR_APPNEXT_PLACEMENT_ID");
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
	}
	
	void OnCollisionEnter(Collision obj){
		if(obj.transform.tag == "bar"){
			// Stored values other than 0 or 1 match neither branch, so no ad is ever shown.
			if(addC == 0){
				addC = 1;
				PlayerPrefs.SetInt("ADC",addC);
				appnextAndroid.showPopup();
			}else if(addC == 1){
				addC = 0;
				PlayerPrefs.SetInt("ADC",addC);
				AdMobAndroid.displayInterstital();
			}
		}
	}
}
