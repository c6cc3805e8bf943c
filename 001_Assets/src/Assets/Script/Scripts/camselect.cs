/*
 * Keeps this object above targetx by matching its x and z position and its heading. It also draws
 * three buttons that choose which of three cameras is enabled.
 */
using UnityEngine;

public class camselect : MonoBehaviour {
	public Camera CamMain;
	public Camera Cam1;
	public Camera Cam2;
	public Transform targetx;
	
	Rect rect1 ;
    Rect rect2 ;
    Rect rect3 ;
	
	// Use this for initialization
	public void Start () {
		rect1.width = rect1.height = 50;
        rect1.x = 80;
        rect1.y = 10;
	}
	
	// Update is called once per frame
	public void Update () {
		// Only x and z follow the target; y keeps this object's own value.
		Vector3 temp = transform.position;
		temp.z = targetx.position.z;
		transform.position = temp;
		
		temp = transform.position;
		temp.x = targetx.position.x;
		transform.position = temp;
		
		transform.rotation = targetx.rotation;

		// The target's rotation is copied, then its quaternion x and z components are set to zero,
		// leaving y and w.
		Quaternion quacam = transform.rotation;
		quacam.z = 0;
    	transform.rotation = quacam;
		
		Quaternion Qx = transform.rotation;
		Qx.x = 0;
		transform.rotation = Qx;
	}
	
	public void OnGUI(){
	   if(GUI.Button(rect1, "C-1"))
            this.CamSelect(1);
        // Each button sits 60 px right of the previous one (80, 140, 200). x is reset to 80 at the
        // end because OnGUI runs several passes per frame.
        rect1.x += 60;
        if(GUI.Button(rect1, "C-2"))
            this.CamSelect(2);
        rect1.x += 60;
        if(GUI.Button(rect1, "C-3"))
            this.CamSelect(3);
		rect1.x = 80; 
	}
	
	public void CamSelect(int index) {
        // All three cameras are disabled first so that only the chosen one stays on. An index
        // other than 1 to 3 leaves all of them off.
        CamMain.enabled = false;
        Cam1.enabled = false;
        Cam2.enabled = false;
       
        switch(index) {
            case 1:
               Cam1.enabled = true;
                break;
            case 2:
                Cam2.enabled = true;
				break;
            case 3:
                CamMain.enabled = true;
                break;
       }
    
   }
	
	public void Main ()
	{
	}
}
