/*
 * Counts Constants.Timing down each frame on this object's Text, showing whole seconds rounded,
 * and writes "G O" once the count falls to 0.4 or below. Every level from 1 to 10 starts it at 5.
 */
using UnityEngine;

using UnityEngine.UI;


public class TimeCounter : MonoBehaviour {

    float TimerForMinutes;
    float TimerForSeconds;
    // Use this for initialization
    void Start () {

		if (Constants.LevelNumber == 1) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 2) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 3) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 4) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 5) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 6) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 7) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 8) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 9) {
			Constants.Timing = 5;
		}
		if (Constants.LevelNumber == 10) {
			Constants.Timing = 5;
		}



        TimerMinutesText = gameObject.GetComponent<Text>();
    }

    private bool isAdDisplayed;
    
    private Text TimerMinutesText;
    // Update is called once per frame
    void Update () {
		// Time.deltaTime is 0 while paused, so the count holds. For example, at 0.42 a 0.03 step
		// leaves 0.39, shown as "0"; on the next frame the first test fails and the second calls
		// GameOver.
		if (Constants.Timing > 0.4) {

            Constants.Timing -= Time.deltaTime;


			TimerForMinutes = Mathf.Floor(Constants.Timing/60);
			TimerForSeconds = Mathf.Floor(Constants.Timing%60);
			TimerMinutesText.text = Constants.Timing.ToString("0");
		} else if(Constants.Timing<0.5) {
			GameOver();		 
		}

    }

    void GameOver()
    {
		TimerMinutesText.text = "G O";
        
    }
}
