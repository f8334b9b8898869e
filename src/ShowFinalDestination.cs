/*
 * Reveals a hidden destination object when a collider tagged Player or one of six Dog tags enters
 * this object's trigger.
 */
using UnityEngine;

public class ShowFinalDestination : MonoBehaviour {

	public GameObject finalDestinationPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other) {
		// Any other tag is ignored, and nothing here hides the point again.
		if (other.gameObject.tag == "Dog1" || other.gameObject.tag == "Dog2" || other.gameObject.tag == "Dog3" || other.gameObject.tag == "Dog4" || other.gameObject.tag == "Dog5" || other.gameObject.tag == "Dog6" 
		    || other.gameObject.tag == "Player") {
			finalDestinationPoint.SetActive(true);
		}
			
	}


}
