/*
 * Raises this object by step each frame after asansor_triger reports the car, and stops once y
 * reaches maxH. For example, step 0.1 from y 0 to maxH 2 takes about 20 frames.
 */
using UnityEngine;

public class asansor : MonoBehaviour {

	public asansor_triger car_;
	private bool lift_en;
	public float maxH;
	public float minY;
	public float step = 0.1f;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		if(car_.car_here){
		 // The trigger's flag is cleared once it has been read, so one arrival starts one climb.
		 lift_en = true;
		 car_.car_here=false;	
		}
		
		if(lift_en){
         if(transform.position.y < maxH){
		 Vector3 liftPos = transform.position;
         liftPos.y = transform.position.y+step;
         transform.position = liftPos;
    }else lift_en=false; 
    }
  }
	
	public void Main ()
	{
	}
}
