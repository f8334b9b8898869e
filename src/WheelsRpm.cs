/*
 * Spins the assigned wheel 100 degrees about its x axis each frame, regardless of frame time.
 */
using UnityEngine;

public class WheelsRpm : MonoBehaviour {

	public Transform wheel;
    
     void Start () {
	
	 }

	void Update () {

		if(wheel!=null){
			wheel.transform.Rotate (100,0,0);
		}

	   }

	}
