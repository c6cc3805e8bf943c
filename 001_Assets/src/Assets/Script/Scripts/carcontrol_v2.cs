/*
 * Drives a four-wheel car through Unity wheel colliders and shows the end-of-run menus. Each
 * Update derives a rounded speed from the front wheels. It then reads keyboard axes on every
 * platform except Android, or on Android the touch state published by gass_control and
 * touchRotate. Once the run is over it clamps all brakes instead. Collisions with objects tagged
 * "finish" or "bar" set next_level or wrack, and OnGUI turns those flags into menus that reload a
 * level or open level selection. The highest level reached is kept in PlayerPrefs under "level",
 * which level_select reads.
 */
using UnityEngine;



public class carcontrol_v2 : MonoBehaviour {
	
	public WheelCollider on_sol;
	public WheelCollider on_sag;
	public WheelCollider arka_sol;
	public WheelCollider arka_sag;
	public Transform on_sol_teker;
	public Transform on_sag_teker;
	public Transform arka_sol_teker;
	public Transform arka_sag_teker;
	public float torque  = 50;
	public int speedLimit = 30;
	/// <summary>
	/// frenCount is the brake torque ramp for the touch brake: it grows 20 per frame while held and
	/// resets to 0 on release.
	/// </summary>
	private int frenCount;
	private float cSpeed;
	public GUISkin menuSkin;
	public Texture2D next_btn_texture;
	public Texture2D replay_btn_texture;
	public Texture2D menu_btn_texture;
	public Texture2D wrack_texture;
	public Texture2D replay_btn;
	private Rect center_rect;
	private Rect next_btn_rect;
	private Rect replay_btn_rect;
	private Rect replay2_btn_rect;
	public int frenLimit;
	private bool next_level;
	private bool wrack;
	public int active_level;
	
	
	/// <summary>
	/// Engine pitch is derived from speed. It starts at 0 until the first speed update.
	/// </summary>
	private float motorPitch;
	public AudioClip motorSound;
	public AudioClip crashSound;
	public AudioSource crashSource;
	
	public GUIText dbg_1;
	public GUIText dbg_2;
	
	public touchRotate control_system;
	public gass_control control_speed;
	
	
	// Use this for initialization
	public void Start () {
		// Each axis is zeroed by its own read-modify-write because centerOfMass returns a Vector3
		// copy. The net effect puts the centre of mass at the rigidbody's local origin.
		Vector3 com = rigidbody.centerOfMass;
		com.y = 0;
		rigidbody.centerOfMass = com;
		com = rigidbody.centerOfMass;
		com.x = 0;
		rigidbody.centerOfMass = com;
		com = rigidbody.centerOfMass;
		com.z = 0;
		rigidbody.centerOfMass = com;
		
		
		// The result panel is two thirds of the screen wide. For example, at 900×600 it gets x
		// 600−400=200 and y 400−190=210. Replay sits 20 px inside its left edge and next 20 px
		// inside its right edge.
		center_rect.width = Screen.width/1.5f;
		center_rect.height = 190;
		center_rect.x = (Screen.width / 1.5f)-(center_rect.width/1.5f);
		center_rect.y = (Screen.height / 1.5f) - center_rect.height;
		
		replay_btn_rect.width= 150;
		replay_btn_rect.height= 150;
		replay_btn_rect.x = center_rect.x + 20;
		replay_btn_rect.y = center_rect.y + 20;
		
		next_btn_rect.width= 150;
		next_btn_rect.height= 150;
		next_btn_rect.x = (center_rect.x+center_rect.width) - (next_btn_rect.width+20);
		next_btn_rect.y = center_rect.y + 20;
		
		replay2_btn_rect.width= 50;
		replay2_btn_rect.height= 50;
		replay2_btn_rect.x = 10;
		replay2_btn_rect.y = 10;
		
		// The engine clip loops from the start, and its pitch is refreshed every Update.
		audio.volume = 1.0f;
		audio.pitch = motorPitch;
		audio.loop = true;
		audio.clip = motorSound;
		audio.Play(0);
	}

	
	public void Update () {
		
		 // Pitch is applied before this frame's speed is computed, so the sound lags one frame
		 // behind.
		 audio.pitch = motorPitch;
		
		if(Input.GetKeyDown(KeyCode.Escape))
        	Application.LoadLevel("level_select");
		   
		// Wheel circumference in metres times rpm gives metres per minute, and ×60/1000 converts
		// that to km/h. For example, radius 0.5 at 100 rpm gives 2π·0.5·100·60/1000 ≈ 18.85, which
		// rounds to 19.
		cSpeed = 2 * Mathf.PI * on_sol.radius * on_sag.rpm * 60 / 1000;
		cSpeed = Mathf.Round(cSpeed);
		
		// Non-Android builds steer and drive from keyboard axes, while Android reads the on-screen
		// touch controls.
		if(Application.platform != RuntimePlatform.Android)
		{
			if(!wrack && !next_level)
				{
				 DebugCar();
				
				// The wheel mesh yaw follows the collider's steer angle minus the mesh's own z
				// angle.
				float on_sol_teker_rot = on_sol.steerAngle*1 - on_sol_teker.localEulerAngles.z;
				Vector3 on_sol_euler = on_sol_teker.localEulerAngles;
				on_sol_euler.y = on_sol_teker_rot;
				on_sol_teker.localEulerAngles = on_sol_euler;
				
				float on_sag_teker_rot = on_sag.steerAngle*1 - on_sag_teker.localEulerAngles.z;
				Vector3 on_sag_euler = on_sag_teker.localEulerAngles;
				on_sag_euler.y = on_sag_teker_rot;
				on_sag_teker.localEulerAngles = on_sag_euler;
				
				// Passes five times the right front steer angle to control_system.nAngle.
				control_system.nAngle = on_sag.steerAngle*5;
				}
			else
				{
				Debug.Log("carptin");
				// After a crash or a finish, every wheel gets 5000 brake torque each frame so the
				// car stays put.
				on_sol.brakeTorque = 5000;
		  		on_sag.brakeTorque = 5000;
		  		arka_sol.brakeTorque = 5000;
		  		arka_sag.brakeTorque = 5000;
				}
		}
		else
		{
			if(!wrack && !next_level)
				{
					LeftRight_Control();
					MotorTorque_Control();
				}
			else
				{
				Debug.Log("carptin");
				on_sol.brakeTorque = 5000;
		  		on_sag.brakeTorque = 5000;
		  		arka_sol.brakeTorque = 5000;
		  		arka_sag.brakeTorque = 5000;
				}
		}

		// Pitch tracks speed/15 only while that is below 2, i.e. under 30 km/h. A speed of 15
		// gives pitch 1, and at 30 or more the last pitch is kept.
		if(cSpeed/15 < 2.0f)
			motorPitch = cSpeed/15;

	}
	
	public void LeftRight_Control()
	{
			// Both front wheels take their angle from control_system.copAngle.
			on_sol.steerAngle = control_system.copAngle;
			on_sag.steerAngle = control_system.copAngle;
			
			float on_sol_teker_rot = on_sol.steerAngle*1 - on_sol_teker.localEulerAngles.z;
			Vector3 on_sol_euler = on_sol_teker.localEulerAngles;
			on_sol_euler.y = on_sol_teker_rot;
			on_sol_teker.localEulerAngles = on_sol_euler;
			
			float on_sag_teker_rot = on_sag.steerAngle*1 - on_sag_teker.localEulerAngles.z;
			Vector3 on_sag_euler = on_sag_teker.localEulerAngles;
			on_sag_euler.y = on_sag_teker_rot;
			on_sag_teker.localEulerAngles = on_sag_euler;
	}
	
	public void MotorTorque_Control()
	{
		// While the touch brake is held, brake torque rises by 20 per frame until frenCount
		// reaches frenLimit, and the last value then stays applied. With frenLimit 100 this takes
		// 5 frames. Motor torque is left unchanged during braking.
		if(control_speed.touchFrenEn)
		{
			
			if(frenCount < frenLimit)
			{
				frenCount += 20;
		  on_sol.brakeTorque = frenCount;
		  on_sag.brakeTorque = frenCount;
		  arka_sol.brakeTorque = frenCount;
		  arka_sag.brakeTorque = frenCount;
			}
		}
		else
		{
		  // Releasing the brake clears all brakes and the ramp. Motor torque then follows
		  // control_speed.tourque only while speed is under speedLimit, and drops to zero
		  // otherwise.
		  on_sol.brakeTorque = 0;
		  on_sag.brakeTorque = 0;
		  arka_sol.brakeTorque = 0;
		  arka_sag.brakeTorque = 0;
			frenCount = 0;
		if(cSpeed < speedLimit)
		{
			 on_sol.motorTorque = control_speed.tourque;
		  	on_sag.motorTorque = control_speed.tourque;
		  	arka_sol.motorTorque = control_speed.tourque;
		  	arka_sag.motorTorque = control_speed.tourque;
		}
		else
		{
			 on_sol.motorTorque = 0;
		  	on_sag.motorTorque = 0;
		  	arka_sol.motorTorque = 0;
		  	arka_sag.motorTorque = 0;
		}
		}
		
		    // rpm/60·360 gives degrees per second, scaled by deltaTime for this frame. For
		    // example, 120 rpm at 0.02 s spins the mesh 14.4 degrees.
		    on_sol_teker.Rotate(((on_sol.rpm/60)*360)*Time.deltaTime, 0, 0);
   			on_sag_teker.Rotate(((on_sag.rpm/60)*360)*Time.deltaTime, 0, 0);
   			arka_sol_teker.Rotate(((arka_sol.rpm/60)*360)*Time.deltaTime, 0, 0);
  			arka_sag_teker.Rotate(((arka_sag.rpm/60)*360)*Time.deltaTime, 0, 0);
	}
	
	/// <summary>
	/// Keyboard drive gives up to 50 motor torque on all wheels and up to 40 degrees steering on
	/// the front pair, scaled by axes in the range −1..1.
	/// </summary>
	public void DebugCar()
	{
		//torque 50
		//steering 40
		
	      on_sol.motorTorque =  50*Input.GetAxis ("Vertical");
		  on_sag.motorTorque =  50*Input.GetAxis ("Vertical");
		  arka_sol.motorTorque = 50*Input.GetAxis ("Vertical");
		  arka_sag.motorTorque = 50*Input.GetAxis ("Vertical"); 
		  on_sol.steerAngle = 40*Input.GetAxis ("Horizontal");
		  on_sag.steerAngle = 40*Input.GetAxis ("Horizontal");
	}
	
	public void OnCollisionEnter (Collision collision) {
		// Touching the finish object ends the run successfully.
		if(collision.transform.tag == "finish")
		{
			 next_level=true;
			
		}
		
		
		// Hitting a bar plays the crash clip, marks the car wrecked and stops the looping engine
		// sound.
		if(collision.transform.tag == "bar")
		{
			crashSource.PlayOneShot(crashSound);
			wrack=true;
			audio.Stop();	
		}
			
    }
	
	public void OnGUI(){
	 // OnGUI can run several times per frame, so StopCar's 1000 brake torque is reapplied on each
	 // pass while the finish menu is shown.
	 if(next_level)
     {
     	StopCar();
     	OnOpenMenu();
     }
	 
	 if((!next_level))
	 {
	 	if(wrack)
		{
			OnWrack();
		}
		else
		{
		// During play, a small corner button restarts the current scene "lv" + active_level.
		if(GUI.Button(replay2_btn_rect, replay_btn))
		{
			Application.LoadLevel("lv" + active_level);
		}
		}
	 }
	 
	
	}
	
	public void OnOpenMenu()
	{
		GUI.skin = menuSkin;
		GUI.Box(center_rect,"TEBRIKLER !");
		
		if(GUI.Button(replay_btn_rect, replay_btn_texture))
		{
			Application.LoadLevel("lv" + active_level);
		}
		
		
		if(GUI.Button(next_btn_rect, next_btn_texture))
		{
			// Level 36 is treated as the last level, so its next button returns to level
			// selection.
			if(active_level == 36)
			{
			 Application.LoadLevel("level_select");
			}
			else
			{
			Debug.Log(PlayerPrefs.GetString("level"));
			
				{
				int son;
				// The stored "level" only rises. An empty value becomes active_level+1; otherwise
				// it is replaced only if lower. For example, stored "5" with active_level 7
				// becomes "8", while stored "10" stays. int.Parse throws if the stored text is not
				// a number.
				if(PlayerPrefs.GetString("level") == string.Empty)
				PlayerPrefs.SetString("level", (active_level+1).ToString());
				else
				{
				son = int.Parse(PlayerPrefs.GetString("level"));
				if(son < active_level+1)
				PlayerPrefs.SetString("level", (active_level+1).ToString());
				}
				}
			
			Application.LoadLevel("lv" + (active_level+1));
			}
		}
	}
	//arabanın wrack olduğu durumda yapılacaklar
	public void OnWrack()
	{
		GUI.skin = menuSkin;
		// The crash menu offers a replay of the current level or a return to level selection, and
		// clears wrack before loading.
		GUI.Box(center_rect, wrack_texture);
		
		if(GUI.Button(replay_btn_rect, replay_btn_texture))
		{
			wrack=false;
			Application.LoadLevel("lv" + active_level);
		}
		
		
		if(GUI.Button(next_btn_rect, menu_btn_texture))
		{
			wrack=false;
			Application.LoadLevel("level_select");
		}
		
	}
	
	public void StopCar()
	{
		on_sol.brakeTorque = 1000;
		  		on_sag.brakeTorque = 1000;
		  		arka_sol.brakeTorque = 1000;
		  		arka_sag.brakeTorque = 1000;
	}
	
	public void Main ()
	{
	}
}
