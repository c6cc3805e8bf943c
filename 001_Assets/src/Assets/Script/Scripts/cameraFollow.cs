using UnityEngine;


[AddComponentMenu("Camera-Control/Smooth Follow")]
public class cameraFollow : MonoBehaviour
{
	// The target we are following

	public Transform target;

	// Update is called once per frame
	public void LateUpdate()
	{
		// Early out if we don't have a target
		if (!target)
			return;
			
		// Only rotates to face the target; position is never changed here.
		transform.LookAt(target);
	}
	
	public void Main ()
	{
	}
}
