using UnityEngine;

public class finish : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public void OnCollisionEnter (Collision collision) {
		// Any collision, whatever its tag, restarts this object's audio.
		audio.Play(0);
    }
	
	public void Main ()
	{
	}
}
