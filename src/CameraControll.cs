/*
 * Shows one of four cameras chosen by the shared Constants.CameraValue. The value is checked every
 * frame, so any script that changes it switches the view on the next frame. The matching block
 * turns its camera on and the other three off.
 */
using UnityEngine;

public class CameraControll : MonoBehaviour {

    public GameObject came1;
    public GameObject came2;
    public GameObject came3;
    public GameObject came4;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // The checks are independent, but only one can match. Values other than 1 to 4 match none,
        // so whichever camera was last shown stays active.
        if (Constants.CameraValue == 1)
        {
            came1.SetActive(true);
            came2.SetActive(false);
            came3.SetActive(false);
            came4.SetActive(false);
        }
        if (Constants.CameraValue == 2)
        {
            came1.SetActive(false);
            came2.SetActive(true);
            came3.SetActive(false);
            came4.SetActive(false);
        }
        if (Constants.CameraValue == 3)
        {
            came1.SetActive(false);
            came2.SetActive(false);
            came3.SetActive(true);
            came4.SetActive(false);
        }
        if (Constants.CameraValue == 4)
        {
            came1.SetActive(false);
            came2.SetActive(false);
            came3.SetActive(false);
            came4.SetActive(true);
        }
	}
}
