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
		float asix = target.position.z;
		float asiy = target.position.x;
		float sonz = asix-zdiff;
		
		Vector3 temp = transform.position;
		temp.z = sonz;
		transform.position = temp;
		
		float sony = asiy-ydiff;
		temp = transform.position;
		temp.x = sony;
		transform.position = temp;
	}
	
	public void Main ()
	{
	}
}
