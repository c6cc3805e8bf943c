using UnityEngine;

public class asansor_triger : MonoBehaviour {
	/*
	 * asansorun triger olduğu taraf.
	 */
	public bool car_here;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public void OnCollisionEnter(Collision collision){
		// Only an object tagged mycar raises the flag; asansor clears it.
		if(collision.transform.tag=="mycar")
			car_here=true;
	}
	
	public void Main ()
	{
	}
}
