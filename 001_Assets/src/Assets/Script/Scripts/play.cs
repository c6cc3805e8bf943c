using UnityEngine;

public class play : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		// Escape, also the Android back key, quits the application.
		if(Input.GetKeyDown(KeyCode.Escape))
      	{
			Application.Quit();
		}
		
	}
	
	public void Main ()
	{
	}
}
