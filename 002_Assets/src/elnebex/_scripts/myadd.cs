/*
 * Shows a downloaded image ad as a popup on one launch in three, counted in PlayerPrefs. Start
 * fetches a text file holding either "0" for no ad or the click URL, then fetches the image.
 * Update applies the image, and the click and close handlers hide the popup and restore the
 * camera.
 */
using UnityEngine;
using System.Collections;
public class myadd : MonoBehaviour {

	public string kimlik;
	public UITexture addPopup;
	public GameObject parentPopup;
	public GameObject mainCam;
	Texture2D adwerTexture;
	bool isReklam;
	bool isLoad;
	string clickUrl;
	// Use this for initialization
	IEnumerator Start () {
		bool showAd = false;
		int count = PlayerPrefs.GetInt("addcount",0);
		print(count);
		// Counter trace: 0 shows an ad and stores 1, 1 stores 2, and 2 becomes -1 and is then
		// stored as 0.
		if(count == 0){
			showAd = true;
			mainCam.SetActive(false); //ana kamerayı kapatın
		}else if(count == 2){
			count = -1; 
			showAd = false;
			mainCam.SetActive(true); //ana kamerayı açın
		}
		count++;
		PlayerPrefs.SetInt("addcount", count);
		string url = "http://ads.example/myadd/" + kimlik + ".txt";
		WWW www = new WWW(url);
		yield return www;
		print(www.text);
		clickUrl = www.text;
		
		if(showAd){
			if(clickUrl == "0"){
				print("reklam yok");
				isReklam = false;
				mainCam.SetActive(true);
			}else{
				print("reklam var");
				string imgUrl = "http://ads.example/myadd/" + kimlik + ".jpg";
				WWW img = new WWW(imgUrl);
				yield return img;
				adwerTexture = img.texture;
				isReklam = true;
				isLoad = true;
				print(adwerTexture.width);
			}
		}
	}
		
	void Update () {
		// isLoad is cleared so the texture is applied once, and the popup takes the image's pixel
		// size.
		if(isReklam && isLoad){
			isLoad = false;
			addPopup.mainTexture = adwerTexture;
			addPopup.width = adwerTexture.width;
			addPopup.height = adwerTexture.height;
			addPopup.pivot = UIWidget.Pivot.Center;
			addPopup.transform.localPosition = Vector3.zero;
			parentPopup.SetActive(true);
		}
	}
	
	void addPopupClick(){
		parentPopup.SetActive(false);
		mainCam.SetActive(true);
		Application.OpenURL(clickUrl);
	}
	
	void addClose(){
		parentPopup.SetActive(false);
		mainCam.SetActive(true);
	}
}
