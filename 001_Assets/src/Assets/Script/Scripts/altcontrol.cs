/*
 * Logs the tag of each object this collider starts touching.
 */
using UnityEngine;

public class altcontrol : MonoBehaviour {

	public void OnCollisionEnter(Collision collision) {
        Debug.Log("-- alt --" + collision.transform.tag);
    }
	
	public void Main ()
	{
	}
}
