using UnityEngine;

public class Invoke : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Hidden for the first 0.2 s of every 0.5 s of fixed time, so it blinks.
        if (Time.fixedTime % 0.5 < 0.2)
            renderer.enabled = false;
        else
            renderer.enabled = true;
    }
}
