/*
 * Handles the level-selection canvas. Start applies the saved sound setting and builds
 * lockedLevels from the stored unlock count. LevelsSelectionHandler reads each button's tag as a
 * number and either shows a locked message, selects a level and its objective panel, returns to
 * the main menu, or loads the GamePlay scene. Selecting a level writes Constants.LevelNumber and
 * Constants.Timer, which GamePlayController and TimeCounter read after the tag "12" button loads
 * that scene. The back key returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectCanvasInput : MonoBehaviour {

    private int levelCounter;
    /// <summary>
    /// One entry per button tag from 1 to 13, stored at index tag minus 1; 0 means playable and -1
    /// locked.
    /// </summary>
    int[] lockedLevels;
    /// <summary>
    /// Count of unlocked levels read from the PlayerPrefs key Constants.Player_Last_Unlock, which
    /// LevelController writes as 1 when it is absent.
    /// </summary>
    int currentUnlockLevel;

    public GameObject loading;
    public AudioSource click;
    public AudioSource bgSound;
    public GameObject listner;//sound listener
    public GameObject btnClick;
    public GameObject levelSelectionBgSoundObj;
    public GameObject Objective1;
    public GameObject Objective2;
    public GameObject Objective3;
    public GameObject Objective4;
    public GameObject Objective5;
    public GameObject Objective6;
    public GameObject Objective7;
    public GameObject Objective8;
    public GameObject Objective9;
    public GameObject Objective10;
    public GameObject next;
    public AudioSource levelSelectionBgSound;
    public GameObject LockedMessage;

    void Start()
    {
        // A SoundValue of 0 turns off the listener object; any other value except 1 leaves both
        // objects as the scene set them.
        if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            listner.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            listner.SetActive(true);
            levelSelectionBgSoundObj.SetActive(true);
            levelSelectionBgSound.Play();
        }


        // Index 0 starts unlocked, so level 1 is playable even before any unlock is saved.
        lockedLevels = new int[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, -1,-1,-1,-1 };
        currentUnlockLevel = PlayerPrefs.GetInt(Constants.Player_Last_Unlock);
        Debug.Log("PlayerLast Unlocked"+PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
		// With a stored count of 3, indices 0 to 2 become 0 and levels 1 to 3 open. The array has
		// 13 entries, so the stored count must not exceed 13.
		for (int i = 0; i < currentUnlockLevel;i++ )
        {
            lockedLevels[i] = 0;
            Debug.Log("Loop"+lockedLevels[i]);
        }

        // Cleared on entering selection; GamePlayController sets it to true on game over.
        Constants.pausecontroller = false;
    }


    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("NewMainMenu");

        }

    }


    /// <summary>
    /// Precondition: every button wired here must have a tag that parses as an integer from 1 to
    /// 13; other tags throw in Convert.ToInt32 or at the array index. Tags 1 to 10 are levels, 11
    /// goes home, 12 starts the chosen level and 13 dismisses the locked message.
    /// </summary>
    public void LevelsSelectionHandler(Button levelButton)
    {
        levelCounter = System.Convert.ToInt32(levelButton.tag);

        int lockIndex = lockedLevels[levelCounter - 1];
        // Tags 11 and 12 are exempt because they are not levels, so their -1 entries never show
        // the lock message.
        if (lockIndex == -1&&(levelButton.tag != "12")&&(levelButton.tag != "11"))
        {
            LockedMessage.SetActive(true);
            btnClick.SetActive(true);
            click.Play();
        }
		// Runs after the check above, so if tag 13's own entry is -1 and the message was just
		// shown, the message still ends hidden.
		if (levelButton.tag == "13") {
			Debug.Log ("ok");
			LockedMessage.SetActive (false);
			btnClick.SetActive (true);
			click.Play ();
		}
        Debug.Log("Index Value = " + lockIndex);
        // Tag 11 is excluded so it always reaches the home branch, even once enough levels are
        // unlocked that its entry is 0.
        if (lockIndex == 0&&(levelButton.tag != "11"))
        {

            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                bgSound.Stop();
                btnClick.SetActive(true);
                click.Play();
            }
          
            // Selecting a level only records it and shows its objective; the scene loads later,
            // when the tag 12 button is pressed.
            Constants.LevelNumber = levelCounter;
                // Each branch hides the other nine objective panels, shows the selected one and
                // shows the next button.
                if (levelCounter == 1)                                                 
                {
                    next.SetActive(true);                                              
                    Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective1.SetActive(true);
                }
                else if (levelCounter == 2)
                {
                next.SetActive(true); 
                    Objective1.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective2.SetActive(true);
            }
                else if (levelCounter == 3)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective3.SetActive(true);
                }
                else if (levelCounter == 4)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective4.SetActive(true);
                }
                else if (levelCounter == 5)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective5.SetActive(true);
                }
                else if (levelCounter == 6)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective6.SetActive(true);
                }
                else if (levelCounter == 7)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective7.SetActive(true);
                }
                else if (levelCounter == 8)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                Objective8.SetActive(true);
                }
                else if (levelCounter == 9)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective10.SetActive(false);
                Objective9.SetActive(true);
            }
                else if (levelCounter == 10)
                {
                next.SetActive(true);
                    Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(true);
                }

            
            Debug.Log("levelNumber" + Constants.LevelNumber);
            // The time limit shrinks by 2 seconds per level: level 1 gives 118 and level 10 gives
            // 100. GamePlayController copies it into its countdown on Start.
            Constants.Timer = 120 - (levelCounter*2);
        }



        else if (levelButton.tag == "11")
        {

            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                bgSound.Stop();
                btnClick.SetActive(true);
                click.Play();
            }
            // Clears the shared heyzep flag before leaving, as the Home button in gameplay does.
            Constants.heyzep = false;
            Application.LoadLevel("NewMainMenu");

        }




        else if (levelButton.tag == "12")
        {
            btnClick.SetActive(true);
            click.Play();



            // Hides every objective panel and shows the loading object before loading GamePlay,
            // which then reads the Constants.LevelNumber and Constants.Timer set when the level
            // was chosen.
            Objective1.SetActive(false);
            Objective2.SetActive(false);
            Objective3.SetActive(false);
            Objective4.SetActive(false);
            Objective5.SetActive(false);
            Objective6.SetActive(false);
            Objective7.SetActive(false);
            Objective8.SetActive(false);
            Objective9.SetActive(false);
            Objective10.SetActive(false);

            next.SetActive(false);
            loading.SetActive(true);
			Application.LoadLevel("GamePlay");
           

        }
    }

	
}
