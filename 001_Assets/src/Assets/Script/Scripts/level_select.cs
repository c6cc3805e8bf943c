/*
 * Draws a 6×6 grid of level buttons, each a sixth of the screen. Levels up to the number stored in
 * PlayerPrefs "level" load scene "lv"+number, and later ones show the lock texture.
 */
using UnityEngine;

public class level_select : MonoBehaviour {
	
	int curLevel;
	float defWidth;
	float defHeight;
	
	float diffX=10;float diffY=10;
	public GUISkin skin;
	public Texture2D lockTexture;
	public Texture2D comingSoonTexture;
	
	
	// Use this for initialization
	public void Start () {
	string level;
	
	level = PlayerPrefs.GetString("level");
	// With no saved progress, only level 1 is open.
	if(level==string.Empty)
		curLevel=1;
	else
		curLevel = int.Parse(level);
		
	// Screen sizes are ints, so this divides as integers; an 800 px wide screen gives 133 px
	// cells.
	defWidth = Screen.width/6;
	defHeight = Screen.height/6;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
        	Application.LoadLevel("level1");
	}
	
	 public void OnGUI()
    {
		GUI.skin = skin;
		int count=0;
	 for(int j=0 ; j!=6; j++)
	 {
	 	for(int i = 0; i!=6; i++)
		{
		 count++;	
		 Rect r = new Rect();
		 r.width = defWidth-10;
		 r.height= defHeight-10;
		 // count runs 1 to 36 row by row. For example, cell i=2, j=1 with 133 px cells sits at x
		 // 10+266=276, one row down.
		 r.x =  diffX+i*defWidth;
		 r.y = diffY+j*defHeight;
		 
		 if(count < 37)
		 {
		 if(count<=curLevel)
		 {
			if(GUI.Button(r,count+""))
				LoadMyLevel(count);
		 }
		 else
		 {
		 	GUI.Button(r, lockTexture);
		 }
		 }
		 else
		 {
		 	GUI.Button(r, comingSoonTexture);
		 }
		
		}
	 }
    }
	
	public void LoadMyLevel(int level)
	{
		Application.LoadLevel("lv" + level);
	}
	public void Main ()
	{
	}
}
