using UnityEngine;

public class collions_bar : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	 
	}
	
	public void Main ()
	{
	}
}
