/*
 * Holds the start of a race. It hides the joystick sprites for six seconds, then shows them again,
 * hides the clock, and enables the Animation and hoMove components on each assigned dog.
 */
using UnityEngine;
using System.Collections;

public class RaceStartController : MonoBehaviour {
	public GameObject Clock;
	public GameObject Dog1,Dog2,Dog3,Dog4,Dog5,Dog6;
	public GameObject JoystickBg,Joystickpoint;
	void Start () 
	{
		StartCoroutine (WaitTime(6f));
	}

	IEnumerator WaitTime(float waitTime)
	{
		// Only the SpriteRenderers are switched off here; the joystick objects stay active.
		JoystickBg.GetComponent<SpriteRenderer> ().enabled = false;
		Joystickpoint.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds(waitTime);
		JoystickBg.GetComponent<SpriteRenderer> ().enabled = true;
		Joystickpoint.GetComponent<SpriteRenderer> ().enabled = true;
		Clock.SetActive (false);
		// Each null check lets a level assign fewer than six dogs; empty slots are skipped.
		if (Dog1 != null) 
		{
			Dog1.GetComponent<Animation>().enabled = true;
			Dog1.GetComponent<hoMove>().enabled = true;
		}
		if (Dog2 != null) 
		{
			Dog2.GetComponent<Animation>().enabled = true;
			Dog2.GetComponent<hoMove>().enabled = true;
		}
		if (Dog3 != null) 
		{
			Dog3.GetComponent<Animation>().enabled = true;
			Dog3.GetComponent<hoMove>().enabled = true;
		}
		if (Dog4 != null) 
		{
			Dog4.GetComponent<Animation>().enabled = true;
			Dog4.GetComponent<hoMove>().enabled = true;
		}
		if (Dog5 != null) 
		{
			Dog5.GetComponent<Animation>().enabled = true;
			Dog5.GetComponent<hoMove>().enabled = true;
		}
		if (Dog6 != null) 
		{
			Dog6.GetComponent<Animation>().enabled = true;
			Dog6.GetComponent<hoMove>().enabled = true;
		}
	}
	void Update () 
	{
	
	}
}
