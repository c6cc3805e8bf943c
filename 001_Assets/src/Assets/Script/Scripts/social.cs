/*
 * Shows a menu overlay of image buttons: one opens a social web page, one quits the application,
 * and a title banner opens a website.
 */
using UnityEngine;

public class social : MonoBehaviour {
	public GUISkin menuSkin;
	public Texture2D so_facebook;
	public Texture2D so_twitter;
	public Texture2D so_exit;
	public Texture2D so_title;
	
	private Rect facebook_rect;
	private Rect twitter_rect;
	private Rect exit_rect;
	private Rect title_rect;

	public void Start () {
		//std define values
		facebook_rect.width=100;
		facebook_rect.height=100;
		facebook_rect.x=10;
		facebook_rect.y=10;
		//fb
		
		twitter_rect.width=100;
		twitter_rect.height=100;
		twitter_rect.x=10;
		twitter_rect.y=10;
		//tw
		
		exit_rect.width=100;
		exit_rect.height=100;
		// The exit button sits 110 px from the right edge, at the top of the screen.
		exit_rect.x=Screen.width-110;
		exit_rect.y=10;
		//ex
		
		title_rect.width=382;
		title_rect.height=56;
		// The title banner is centred horizontally and sits 5 px above the bottom edge; on an 800
		// px wide screen its x is 209.
		title_rect.x=(Screen.width/2)-(title_rect.width/2);
		title_rect.y=(Screen.height)-title_rect.height-5;
		//tit
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public void OnGUI()
	{
		GUI.skin = menuSkin;
	
		// Each link button hands its address to Application.OpenURL.
		if(GUI.Button(twitter_rect, so_twitter))
        		Application.OpenURL("https://twitter.com/@obsaren");
		if(GUI.Button(exit_rect, so_exit))
				Application.Quit();
		if(GUI.Button(title_rect, so_title))
        		Application.OpenURL("http://www.obsaren.com");
		
	}
	
	public void Main ()
	{
	}
}
