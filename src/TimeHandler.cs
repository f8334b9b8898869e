/*
 * Counts a time bar down every frame, scales the bar's x size to the remaining value and flags
 * game over once it is nearly empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeHandler : MonoBehaviour {

	public Text TimerMinutesText;
	float Timing = 0;
	float TimerForMinutes = 0;
	float TimerForSeconds = 0;

	public GameObject timeBar;
	public float timeBarValue;

	public float totalTime;
	public float totalTime1;
	void Start () {
		
	}
	

	void Update ()
	{ 
		if (totalTime > 0)
		{
			// Each second removes 1/totalTime1, so totalTime 1 with totalTime1 60 empties in about
			// 60 seconds.
			totalTime -= Time.deltaTime * 1 / totalTime1;
		}
		// The last step can overshoot below zero, and this threshold still catches it.
		if (totalTime < 0.01) 
		{
			Constants.isGameOver = true;
		}


		timeBar.transform.localScale = new Vector3(totalTime, timeBar.transform.localScale.y, timeBar.transform.localScale.z);
	}
}
