/*
 * Ends a level when this object's trigger meets a collider tagged "Target". It sets
 * Constants.levelComplete, freezes the TargetCar's physics and saves the next unlock. It then
 * shows the level-complete layer, either at once or after an 8-second police animation when a
 * PoliceAnimation object is present.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TargetDetection : MonoBehaviour
{

    GameObject policeAnimation;
    GameObject policeAnimation_child;
    public GameObject levelCompleteLayer;
    public GameObject pauseButton;
    public GameObject timer;
    public GameObject CarTitleControl;
    Rigidbody targetBody;
    GameObject targetcar;
    public AudioSource BgSound;
    public GameObject levelCompleteObj;
    public AudioSource levelcompleteSound;
    public GameObject PanimationSoundObj;
    public AudioSource PanimationSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Target")
        {
            Constants.levelComplete = true;
            BgSound.Stop();
            targetcar = GameObject.Find("TargetCar");
            targetBody = targetcar.GetComponent<Rigidbody>();
            // A kinematic body is no longer moved by physics, which holds the car where it was
            // caught.
            targetBody.isKinematic = true;
            // GameObject.Find returns null when no active object has that name, so scenes without
            // the animation take the immediate branch.
            if (GameObject.Find("PoliceAnimation"))
            {

                policeAnimation = GameObject.Find("PoliceAnimation");
                policeAnimation_child = policeAnimation.transform.GetChild(0).gameObject;

                StartCoroutine(WaitTime(8.0f));
            }

            else
            {
                pauseButton.SetActive(false);
                timer.SetActive(false);
                CarTitleControl.SetActive(false);

                if (PlayerPrefs.GetInt("SoundValue") == 1)
                {
                    levelCompleteObj.SetActive(true);
                    levelcompleteSound.Play();
                }
                levelCompleteLayer.SetActive(true);
                Time.timeScale = 0;
                Debug.Log("TargetHit");
            }
            // Same unlock rule as GamePlayController: only finishing the highest unlocked level
            // raises the stored count by one.
            if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.Player_Last_Unlock))
            {
                PlayerPrefs.SetInt(Constants.Player_Last_Unlock, PlayerPrefs.GetInt(Constants.Player_Last_Unlock) + 1);
                PlayerPrefs.Save();
            }
        }
    }
    /// <summary>
    /// The steps before the yield run at once inside StartCoroutine. The layer and sound follow
    /// after waitTime scaled seconds, and time is frozen last so the wait itself is not stalled.
    /// </summary>
    IEnumerator WaitTime(float waitTime)
    {



        if (policeAnimation_child != null)
        {
            policeAnimation_child.SetActive(true);

        }

        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            PanimationSoundObj.SetActive(true);
            PanimationSound.Play();
        }
        pauseButton.SetActive(false);
        timer.SetActive(false);
        CarTitleControl.SetActive(false);
		Debug.Log ("Before Co");
        yield return new WaitForSeconds(waitTime);
		PanimationSoundObj.SetActive(false);
       
        levelCompleteLayer.SetActive(true);
		Debug.Log ("After Co");
        
        if (policeAnimation_child != null)
        {
			policeAnimation_child.SetActive(false);
        }


        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            levelCompleteObj.SetActive(true);
            levelcompleteSound.Play();
        }
        Time.timeScale = 0;
    }
}
