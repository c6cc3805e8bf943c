/*
 * Lets the player choose a control mode. Each of two icon buttons saves "touch" or "gyro" under
 * PlayerPrefs "control" and then loads level selection.
 */
using UnityEngine;

public class startMenu : MonoBehaviour {
	
	public Texture2D icon_touch;
	public Texture2D icon_gyro;
	public GUISkin menuSkin;
	
	private Rect center_rect;
	private Rect btn_gyro_rect;
	private Rect btn_touch_rect;

	// Use this for initialization
	public void Start () {
		// This uses the same centred half-width panel as the end screen but 60 px lower; at
		// 800×480 its y is 205. The buttons are 150 px squares set 20 px inside its edges.
		center_rect.width = Screen.width / 2;
		center_rect.height = 190;
		center_rect.x = (Screen.width / 2)-(center_rect.width/2);
		center_rect.y = (Screen.height / 2) - (center_rect.height/2)+60;
		
		btn_touch_rect.width= 150;
		btn_touch_rect.height= 150;
		btn_touch_rect.x = center_rect.x + 20;
		btn_touch_rect.y = center_rect.y + 20;
		
		btn_gyro_rect.width= 150;
		btn_gyro_rect.height= 150;
		btn_gyro_rect.x = (center_rect.x+center_rect.width) - (btn_gyro_rect.width+20);
		btn_gyro_rect.y = center_rect.y + 20;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnGUI()
	{
		GUI.skin = menuSkin;
		
		GUI.Box(center_rect,"Kontrol Secimi");
		
		 if(GUI.Button(btn_touch_rect, icon_touch))
 			{
 			 // The choice is saved before the scene loads so it is still available in later
 			 // scenes.
 			 PlayerPrefs.SetString("control","touch");
			 Application.LoadLevel("level_select");
 			}
 
 		if(GUI.Button(btn_gyro_rect, icon_gyro))
 			{
 			PlayerPrefs.SetString("control","gyro");
			Application.LoadLevel("level_select");
 			}
		
	 }
	 
	public void Main ()
	{
	}
}
