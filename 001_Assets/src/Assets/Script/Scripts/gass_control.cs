/*
 * Reads multi-touch input against three on-screen buttons (gas, fren and gear) and turns it into
 * the torque value and brake flag that carcontrol_v2 reads. Update recomputes the held flags from
 * all touches each frame and flips the gear toggle when a new touch begins on it. OnGUI draws the
 * buttons in their pressed or idle texture. While gas is held, it ramps tourque forward up to
 * about speedLimit, or jumps to −30 in reverse gear. Releasing gas resets tourque to 0.
 */
using UnityEngine;

public class gass_control : MonoBehaviour {
	public Texture2D btnTexture;
	public Texture2D tchTexture;
	
	public Texture2D frenTexture;
	public Texture2D tchFrenTexture;
	
	public Texture2D gearTexture;
	public Texture2D tchGearTexture;
	
	public Rect btnRect;
	public Rect btnFreeRect;
	public Rect btnGearRect;
	
	public float diffDown;
	public float diffRight;
	
	/// <summary>
	/// These flags are true only while some touch lies on the button in the current frame.
	/// </summary>
	private bool touchEn;
	public bool touchFrenEn;
	public float tourque;
	
	public float speedLimit;
	public float speedStep=0.5f;
	
	public float backLimit=-50;
	
	private bool gearTogle;
	
	public GUIText dbg_1;
		public GUIText dbg_2;
		public GUIText dbg_3;
	// Use this for initialization
	public void Start () {
		// Gas sits bottom-right, inset by diffRight and diffDown. Fren sits to its left with an
		// extra 20 px gap, and gear sits 200 px above the gas button.
		btnRect.width = 103;
		btnRect.height = 135;
		btnRect.x = Screen.width - btnRect.width-diffRight;
		btnRect.y = Screen.height - btnRect.height - diffDown;
		
		btnFreeRect.width = 80;
		btnFreeRect.height = 117;
		btnFreeRect.x = btnRect.x - btnFreeRect.width-diffRight-20;
		btnFreeRect.y = Screen.height - 125 - diffDown;
		
		btnGearRect.width = 52;
		btnGearRect.height = 120;
		btnGearRect.x = Screen.width - btnGearRect.width-13-diffRight;
		btnGearRect.y = btnRect.y-200;
		
	}
	
	// Update is called once per frame
	public void Update () {
		touchEn =false;
		touchFrenEn=false;
		
		if(Input.touchCount != 0)
		{
			for (int i=0; i<Input.touchCount;i++) 
			{	
				Touch drags = Input.GetTouch( i );
				if(IsTouchGass(drags))
				{
					touchEn =true;
				}
				if(IsTouchStop(drags))
				{
					touchFrenEn=true;
				}
				// The gear toggles only in the Began phase, so a held finger flips it once.
				if((drags.phase == TouchPhase.Began))
					if(IsTouchGear(drags))
					{
						if(gearTogle==true)
							gearTogle=false;
						else
							gearTogle=true;	
					}
				
			}
			
			
		}
		
	}
	
	public bool IsTouchGear(Touch drags){
	// Touch positions are measured from the bottom-left while GUI rects are measured from the
	// top-left, so each test flips the rect with Screen.height − y.
	if (drags.position.y < (Screen.height - btnGearRect.y) && 
		drags.position.y > (Screen.height - btnGearRect.y-btnGearRect.height) && 
		drags.position.x > btnGearRect.x && 
		drags.position.x < (btnGearRect.x + btnGearRect.width))
		return true;
	
	return false;
	}
	
	public bool IsTouchGass(Touch drags)
	{
		// The gas test's lower bound is 0, so any touch below the button's top edge within its
		// column counts.
		if (drags.position.y < (Screen.height - btnRect.y) && 
		drags.position.y > 0 && 
		drags.position.x > btnRect.x && 
		drags.position.x < (btnRect.x + btnRect.width))
		return true;
	
	return false;
	}
	
	public bool IsTouchStop(Touch drags)
	{
			
	if (drags.position.y < (Screen.height - btnFreeRect.y) && 
		drags.position.y > (Screen.height - btnFreeRect.y-btnFreeRect.height) && 
		drags.position.x > btnFreeRect.x && 
		drags.position.x < (btnFreeRect.x + btnFreeRect.width))
		return true;
	
	return false;
	}

	public void OnGUI(){
		// tourque changes on each OnGUI call, which Unity can make several times a frame, so the
		// ramp rate follows GUI events. With speedStep 0.5 and speedLimit 30, it adds 0.5 while
		// tourque ≤ 31 and stops at 31.5.
		if(!touchEn)
		{
			GUI.DrawTexture(btnRect, btnTexture,ScaleMode.StretchToFill,true, 0.0f );
			tourque =0;
		}
		else
		{
			GUI.DrawTexture(btnRect, tchTexture,ScaleMode.StretchToFill,true, 0.0f );
			if(gearTogle==false)
			{
				if(!(tourque>speedLimit+1f))
				{
					tourque+=speedStep;
				}
			}
			else
			{
				// In reverse, tourque is set straight to −30 whenever it is above backLimit.
				if(tourque>backLimit)
				{
					tourque=-30;
				}
			}
	
		}
		
		if(!touchFrenEn)
GUI.DrawTexture(btnFreeRect, frenTexture,ScaleMode.StretchToFill,true, 0.0f );
		else
GUI.DrawTexture(btnFreeRect, tchFrenTexture,ScaleMode.StretchToFill,true, 0.0f );
		
		if(gearTogle==false)
GUI.DrawTexture(btnGearRect, gearTexture,ScaleMode.StretchToFill,true, 0.0f );
		else
GUI.DrawTexture(btnGearRect, tchGearTexture,ScaleMode.StretchToFill,true, 0.0f );
	}	
	
		
	public void Main ()
	{
	}
}
