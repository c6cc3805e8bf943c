using UnityEngine;

public class camera : MonoBehaviour {
	public Transform target;
	public float zdiff;
	public float ydiff;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// Tracks the target on z and x only; height keeps its scene value.
		Vector3 temp = transform.position;
		temp.z = target.position.z-zdiff;
		transform.position = temp;
		
		temp = transform.position;
		temp.x = target.position.x-ydiff;
		transform.position = temp;
	}
	
	public void Main ()
	{
	}
}
