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
		bool notShow = false;
		int count = PlayerPrefs.GetInt("addcount",0);
		print(count);
		if(count == 0){
			notShow = true;
			mainCam.SetActive(false); //ana kamerayý kapatýn
		}else if(count == 2){
			count = -1; 
			notShow = false;
			mainCam.SetActive(true); //ana kamerayý açýn
		}
		count++;
		PlayerPrefs.SetInt("addcount", count);
		string url = "http://ads.example/myadd/" + kimlik + ".txt";
		WWW www = new WWW(url);
		yield return www;
		print(www.text);
		clickUrl = www.text;
		
		if(notShow){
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
