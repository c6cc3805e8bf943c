/*
 * Holds inspector references for four wheel colliders and their wheel transforms, plus torque,
 * steering, a speed label and control settings. Every method body is empty, so the component has
 * no runtime behaviour of its own.
 */
using UnityEngine;

public class acrobatic : MonoBehaviour {
	
	public WheelCollider on_sol;
	public WheelCollider on_sag;
	public WheelCollider arka_sol;
	public WheelCollider arka_sag;
	public Transform on_sol_teker;
	public Transform on_sag_teker;
	public Transform arka_sol_teker;
	public Transform arka_sag_teker;
	public float torque = 50;
	public float steering  = 10;
	private float currentSpeed;
	public GUIText speedText;
	public int controlType;
    public bool enable;
    public void Start()
    {
        
    }

	
    void Update()
    {

        
    }

    public void mobil()
    {
        
		      
    }
	
	public void debugMod()
	{
	}
	
	public void gyroMod()
	{
	}

	
	
	public void Get_ileriGeri()
	{
	}

	public void Get_SagSol()
	{
	}
	
	public void Main ()
	{
	}
}
