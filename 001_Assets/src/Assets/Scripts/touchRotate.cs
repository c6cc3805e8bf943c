/*
 * Steers from either an on-screen wheel dragged by touch or device tilt, picked once in Start from
 * the stored "control" preference; both paths produce copAngle for other code to read. In touch
 * mode, Update turns drags inside the 250-pixel lower-left square into nAngle and springs it back
 * toward zero after release, while OnGUI draws the wheel rotated by nAngle and derives copAngle
 * from it. In gyro mode copAngle comes straight from sideways acceleration.
 */
using System;
using UnityEngine;

[Serializable]
public class touchRotate : MonoBehaviour
{
	public GUIText dbg1;
	
	public GUIText dbg2;
	
	public Texture2D direksiyon;
	
	private Rect d_rect;
	
	private float BeganX;

	private float BeganY;

	private float MovedX;

	private float MovedY;

	private float Ended;

	public float nAngle;

	public float copAngle;

	public float t_steering = 8f;

	public float g_steering = 10f;

	private int currentTouch;

	private bool backDirec;

	private bool control_type;

	public virtual void Start()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		
		// GUI coordinates start at the top, so this is the same lower-left square that isOk tests
		// in touch coordinates, which start at the bottom.
		d_rect = new Rect(0f, Screen.height - 250f, 250f, 250f);
		
		string control = PlayerPrefs.GetString("control");
		
		// Any other or missing value leaves control_type false, so touch steering is the default.
		if (control == "touch") control_type = false; else if(control == "gyro") control_type = true;
	}
	
	public virtual void Update()
	{
		if(!control_type) TouchWhellControl(); else GyroControl();
	}
	
	public virtual bool isOk(Touch drags)
	{
		return !(drags.position.x <= 0) && !(drags.position.x >= 250) && !(drags.position.y <= 0) && !(drags.position.y >= 250);
	}
	
	public virtual void OnGUI()
	{
		if(!control_type)
		{
			Matrix4x4 matrix = GUI.matrix;
			
			if(!(nAngle <= 360))
			{
				nAngle = 360;
			}
			
			if(!(nAngle > -360))
			{
				nAngle = -360f;	
			}
			
			GUIUtility.RotateAroundPivot(nAngle, new Vector2(125f, Screen.height - 125f));
			
			GUI.DrawTexture(d_rect, direksiyon, ScaleMode.StretchToFill, true, 0f);
			
			GUI.matrix = matrix;
			
			// With t_steering 8, a wheel at 80 degrees gives copAngle 10.
			copAngle = nAngle / t_steering;
		}
	}

	public virtual void TouchWhellControl()
	{
		// Spring-back moves nAngle 20 toward zero each frame, and positive remainders under 20
		// snap to zero: 45 becomes 25, then 5, then 0, and reaching 0 ends spring-back in that
		// frame.
		if(backDirec)
		{
			nAngle = Mathf.Round(nAngle);
			
			if(!(nAngle <= 0) && !(nAngle >= -20))
			{
				nAngle = 0;
			}
			
			if(!(nAngle <= 0) && !(nAngle >= 20))
			{
				nAngle = 0;	
			}

			if (!(nAngle <= 0))
			{
				nAngle -= 20f;
			}
			else
			{
				if(!(nAngle >= 0)) 
				{
					nAngle += 20f;
				}
				else
				{
					if(nAngle == 0) 
					{
						backDirec = false;
					}
					else if(!(nAngle <= 0) && !(nAngle >= 10))
					{
						backDirec = false;
						nAngle = 0;
					}
				}
			}
		}
		
		// With no touches at all, spring-back starts.
		if(Input.touchCount != 0)
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began && isOk(touch))
				{
					currentTouch = i;
					
					backDirec = false;
					
					BeganX = touch.position.x;
					
					BeganY = touch.position.y;
				}
				else
				{
					if(touch.phase == TouchPhase.Moved && isOk(touch))
					{
						backDirec = false;
						
						MovedX = touch.position.x;
						
						MovedY = touch.position.y;
						
						// On the left half of the pad, dragging up turns the wheel positive; on
						// the upper half, dragging right does. Each step adds half the movement.
						if(!(BeganX >= 125))
						{
							if(!(nAngle > 360) && !(nAngle < -360))
							{
								nAngle += (MovedY - BeganY) / 2;
							}
						}
						else
						{
							if(!(nAngle > 360) && !(nAngle < -360)) 
							{
								nAngle -= (MovedY - BeganY) / 2;
							}
						}
						
						if(!(BeganY <= 125) && !(nAngle > 360) && !(nAngle < -360))
						{
							nAngle += (MovedX - BeganX) / 2;
						}
						
						if(!(BeganY >= 125) && !(nAngle > 360) && !(nAngle < -360))
						{
							nAngle -= (MovedX - BeganX) / 2;
						}
						
						// The start point is reset so the next frame adds only the new movement.
						BeganX = touch.position.x;
						
						BeganY = touch.position.y;
					}
					else
					{
						// Only lifting the touch that last began in the pad starts spring-back.
						if(touch.phase == TouchPhase.Ended & currentTouch == i)
						{
							backDirec = true;
						}
					}
				}
			}
		}
		else backDirec = true;
	}
	
	public virtual void GyroControl()
	{
		copAngle = Input.acceleration.x * g_steering;
		
		dbg1.text = "angleG : " + copAngle + "-- acceleration = " + Input.acceleration.x;
	}
	
	public virtual void Main()
	{
		
	}
}
