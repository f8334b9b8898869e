/*
 * Drives one gameplay scene's buttons, pause state and end screens. Awake preloads two
 * interstitial ads, and Start resets the shared static Constants flags for a fresh run.
 * ButtonController dispatches UI presses by the button's tag. Update polls Constants.isGameOver
 * and Constants.isLevelComplete, which other scripts set, and switches the HUD to the game-over or
 * level-complete layer before stopping time. Pausing and ending both work through the global
 * Time.timeScale, and the PlayerPrefs key "SoundValue" (1 on, 0 off) gates the click and music
 * sounds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class GamePlayController : MonoBehaviour
{


    public GameObject pauseLayer;
    public GameObject levelCompleteLayer;
    public GameObject gameOverLayer;
    public JoyStickObjectMovementScript joyStick1;

    
    /// <summary>
    /// Starts at the level's time limit from Constants.Timer, which is chosen on level selection,
    /// and counts down by scaled frame time in Update.
    /// </summary>
    private float Timing;
    public GameObject FinalCamera;
    public GameObject timer;
    public GameObject pause;


    public AudioSource BgSound;
    public AudioSource barkSound;
    public AudioSource btnClick;
    public GameObject btnClickobj;
    public AudioSource gameoversound;
    /// <summary>
    /// One-shot guard so the end-of-game interstitial is shown on the first game-over frame only,
    /// even though the game-over block runs every frame.
    /// </summary>
    private bool add_Check;

    /// <summary>
    /// One-shot guard with the same role for the level-complete branch of Update.
    /// </summary>
    bool chartBoost = true;

    //Camera Buttons
    GameObject rightJoystick;
    GameObject fireButton;
    GameObject rightJoystickBG;
    bool pauseChk;
    public GameObject levelCompleteSound;
    GameObject policeChaseSound;
	GameObject playerDog;

	public GameObject joysticky;
	public GameObject jump;
	public GameObject cameraBtn;

	/// <summary>
	/// Requests the pause and end-of-game interstitials before play begins; the matching showAd
	/// calls come later from ButtonController and Update.
	/// </summary>
	void Awake(){
		MoPubAds.loadAd(MoPubAds._interstitialOnPause);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
	}
    private void Start()
    {
		MoPubAds.hideBanner ();
        
        // Static Constants values persist across scene loads, so the flags used during play are
        // reset here; without the isGameOver reset below, a retried level would show the game-over
        // layer on its first frame.
        Constants.Timing= 5;
        Constants.pause = false;




        Constants.DogCrossCounter = 0;
        Constants.PlayerPosition = 1;
        Constants.Dog1 = false;
        Constants.Dog2 = false;
        Constants.Dog3 = false;
        Constants.Dog4 = false;
        Constants.Dog5 = false;
        Constants.Dog6 = false;
        Constants.Dust = false;

        barkSound.Play();
        Constants.CameraValue = 1;

        // With sound off the background music source is stopped; barkSound above is not gated by
        // this check.
        if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            BgSound.Stop();
        }
        add_Check = true;
        // Time.timeScale is global and survives scene loads, so it is reset to 1 in case the
        // previous scene left it at 0 on pause or an end screen.
        Time.timeScale = 1;
        Constants.isGameOver = false;
        Constants.isLevelComplete = false;
        Constants.FireLocationHit = false;
        Timing = Constants.Timer;
        Debug.Log("Timing...."+Timing);
        
    }




    /// <summary>
    /// Dispatches every HUD, pause and end-screen button by its tag; a tag matching no branch does
    /// nothing. Each scene-changing branch sets Time.timeScale back to 1 first, since a 0 would
    /// otherwise carry into the next scene and leave it frozen.
    /// </summary>
    public void ButtonController(Button button)
    {
        if (button.tag == "Pause")
        {

			Constants.pause = true;
			MoPubAds.showAd(MoPubAds._interstitialOnPause);
			Debug.Log("Pause Button Clcik");
            // A zero time scale stops physics and every Time.deltaTime-driven countdown, including
            // TimeCounter, until Resume sets it back to 1.
            Time.timeScale = 0;
			joysticky.SetActive (false);
			jump.SetActive (false);
			cameraBtn.SetActive (false);
            pauseChk = true;
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            pauseLayer.SetActive(true);
            timer.SetActive(false);
            pause.SetActive(false);

        }
        else if (button.tag == "Home")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }

            Constants.heyzep = false;
            Time.timeScale = 1;
            Application.LoadLevel("NewMainMenu");

        }
        else if (button.tag == "Jump")
        {
			
			Debug.Log("hello");
			// Looked up on each press; an active object named PlayerDog carrying
			// JoyStickObjectMovementScript must exist, or the call throws.
			playerDog = GameObject.Find ("PlayerDog");
			joyStick1 = (JoyStickObjectMovementScript)playerDog.GetComponent ("JoyStickObjectMovementScript");
			joyStick1.Jump ();
        }
        else if (button.tag == "Camera")
        {

            // Cycles the camera index 1, 2, 3, 4, 1: from 4 the increment gives 5, which the next
            // check wraps to 1, so 5 is never kept.
            if (Constants.CameraValue < 5)
            {
                Constants.CameraValue++;
            }
            if (Constants.CameraValue > 4)
            {
                Constants.CameraValue = 1;
            }
        }

        else if (button.tag == "Retry")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            
            Time.timeScale = 1;
            // Reloads the current scene index, which reruns Start and resets the Constants flags.
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (button.tag == "Resume")
        {
            // Undoes the Pause branch step for step, restoring time, the on-screen controls and
            // the HUD.
            Time.timeScale = 1;
			Constants.pause = false;
			joysticky.SetActive (true);
			jump.SetActive (true);
			cameraBtn.SetActive (true);
            pauseChk = false;
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            

            pauseLayer.SetActive(false);
            timer.SetActive(true);
            pause.SetActive(true);

        }
       
        else if (button.tag == "Next")
        {
            pauseChk = false;
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            
            Time.timeScale = 1;
            // Returns to level selection; any unlock earned has already been written to
            // PlayerPrefs when the level completed.
            Application.LoadLevel("LevelSelection");
            Debug.Log("Next");        
        }
    }


    void Update()
    {
        // The back key pauses only while Constants.levelComplete, set by TargetDetection on
        // reaching the target, is false, so it cannot open the pause layer over a finished level.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!Constants.levelComplete)
            {
                Time.timeScale = 0;

                pauseChk = true;
                if (PlayerPrefs.GetInt("SoundValue") == 1)
                {
                    btnClickobj.SetActive(true);
                    btnClick.Play();
                }

                

                pauseLayer.SetActive(true);
                timer.SetActive(false);
                pause.SetActive(false);


            }
        }


        // Stops decreasing while paused, because Time.deltaTime is 0 when the time scale is 0.
        Timing -= Time.deltaTime;




        // Runs on every frame while the flag stays true; setting Time.timeScale to 0 at the end
        // does not stop Update from being called.
        if (Constants.isGameOver == true)
        {
            FinalCamera.SetActive(true);
			joysticky.SetActive (false);
			jump.SetActive (false);
			cameraBtn.SetActive (false);

            // GameObject.Find returns only active objects, so once these are hidden they are no
            // longer found and the null checks skip them on later frames.
            policeChaseSound = GameObject.Find("PoliceChaseSound");
            if (policeChaseSound != null)
            {
                policeChaseSound.SetActive(false);
            }
            BgSound.Stop();

            // With sound off the game-over sound source is stopped, so the layer appears silently.
            if (PlayerPrefs.GetInt("SoundValue") == 0)
            {
                gameoversound.Stop();
            }
           
            Constants.pausecontroller = true;
            gameOverLayer.SetActive(true);
            timer.SetActive(false);
            pause.SetActive(false);

            rightJoystick = GameObject.Find("RightJoystick");
            rightJoystickBG = GameObject.Find("RightJoystickBG");
            fireButton = GameObject.Find("FireButton");
            
            if (rightJoystick != null)
            {
                rightJoystick.SetActive(false);
            }
            if (rightJoystickBG != null)
            {
                rightJoystickBG.SetActive(false);
            }
            if (fireButton != null)
            {
                fireButton.SetActive(false);
            }
            if (add_Check == true)
            {
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                add_Check = false;
            }
            Time.timeScale = 0;

        }
        // The game-over check wins: if both flags are set, only the game-over screen is built.
        if (Constants.isLevelComplete == true && Constants.isGameOver == false)
        {


            FinalCamera.SetActive(true);
			joysticky.SetActive (false);
			jump.SetActive (false);
			cameraBtn.SetActive (false);
            BgSound.Stop();
            policeChaseSound = GameObject.Find("PoliceChaseSound");
            if (policeChaseSound != null)
            {
                policeChaseSound.SetActive(false);
            }

            if (chartBoost==true)
            {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                chartBoost = false;
            }



            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                levelCompleteSound.SetActive(true);
            }
            
            pause.SetActive(false);
            rightJoystick = GameObject.Find("RightJoystick");
            rightJoystickBG = GameObject.Find("RightJoystickBG");
            fireButton = GameObject.Find("FireButton");
            
            if (rightJoystick != null)
            {
                rightJoystick.SetActive(false);
            }
            if (rightJoystickBG != null)
            {
                rightJoystickBG.SetActive(false);
            }
            if (fireButton != null)
            {
                fireButton.SetActive(false);
            }

            // Unlocks the next level only when the player finished their highest unlocked level.
            // With LevelNumber 3 and stored 3, the code saves 4; on the following frames 3 no
            // longer equals 4, so the value is not raised again. Replaying level 2 changes
            // nothing.
            if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.Player_Last_Unlock))
            {
                PlayerPrefs.SetInt(Constants.Player_Last_Unlock, PlayerPrefs.GetInt(Constants.Player_Last_Unlock) + 1);
                PlayerPrefs.Save();
            }

            StartCoroutine(WaitTime(1f));
        }
    }


    /// <summary>
    /// Shows the level-complete layer after waitTime seconds and then freezes time. WaitForSeconds
    /// counts scaled time, so the delay only elapses while Time.timeScale is above 0.
    /// </summary>
    IEnumerator WaitTime(float waitTime)
    {
        
        yield return new WaitForSeconds(waitTime);
       
        levelCompleteLayer.SetActive(true);
        Time.timeScale = 0;
    }




}
