/*
 * Shows an end-of-game panel with two buttons: one quits the application and the other returns to
 * level selection.
 */
using UnityEngine;

public class end_game : MonoBehaviour {
	private Rect center_rect;
	private Rect btn_touch_rect;
	private Rect btn_gyro_rect;

	// Use this for initialization
	public void Start () {
		// The panel is half the screen wide, centred, and pushed 30 px down; at 800×480 it gets x
		// 200 and y 175. Both buttons are 150 px squares set 20 px inside the panel's left and
		// right edges.
		center_rect.width = Screen.width / 2;
		center_rect.height = 190;
		center_rect.x = (Screen.width / 2)-(center_rect.width/2);
		center_rect.y = (Screen.height / 2) - (center_rect.height/2)+30;
		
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
	
	public void OnGUI(){
		GUI.Box(center_rect,"! Oyun Bitti !\r\nEnd Game");
		
		 if(GUI.Button(btn_touch_rect,  "Çık\r\nExit"))
 			{
 			Application.Quit();
 			}
 
 		if(GUI.Button(btn_gyro_rect,  "Tekrar Oyna\r\nReplay Game"))
 			{
 		Application.LoadLevel("level_select");
 			}
	}
	
	public void Main ()
	{
	}
}
