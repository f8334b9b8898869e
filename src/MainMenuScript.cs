/*
 * Runs the main menu. Awake requests the start and exit interstitials. Start sets up the banner,
 * analytics and the first ad, then applies the saved sound setting. MenuButtonHandler dispatches
 * buttons by tag. The "SoundValue" PlayerPrefs key written here by the Sound and SoundOff buttons
 * is read by the level-selection and gameplay scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour 

{
	public GameObject exitLayer;
	public GameObject listner;
	public AudioSource btnClick;
	public GameObject click;
    public GameObject MainMenuSoundObj;
   public AudioSource MainMenuSound;
    /// <summary>
    /// Lets the back key show the exit interstitial only on its first press; the exit layer still
    /// opens on every press.
    /// </summary>
    bool exit=true;
    public GameObject Rateus;
    public GameObject MoreApps;
    public GameObject Play;


    void Awake()
    {
        
        MoPubAds.loadAd (MoPubAds._interstitialOnExit);
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
    }
    void Start()
    {
		MoPubAds.showLogs(true);
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		AGameUtils.LogAnalyticEvent("Message");
		AGameUtils.initAnalytics();
		MoPubAds.showBanner();
		Debug.Log("ads Shown");


        if (!Constants.LeadboltInter)
        {
            Debug.Log("leadbolt" + Constants.LeadboltInter);
        }
       
        // The first launch defaults sound to on, so later GetInt calls see 1 instead of the 0
        // returned for a missing key.
        if (!PlayerPrefs.HasKey("SoundValue"))
        {
            PlayerPrefs.SetInt("SoundValue", 1);
        }
        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            MainMenuSoundObj.SetActive(true);
            MainMenuSound.Play();
        }
        else
        {
            MainMenuSoundObj.SetActive(false);
        }
        // With sound off, the music object stays active but stopped and the listener object is
        // turned off.
        if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            listner.SetActive(false);
            MainMenuSoundObj.SetActive(true);
            MainMenuSound.Stop();
        }
        else if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            listner.SetActive(true);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
           
            
            if (exit == true)
            {
				MoPubAds.showAd (MoPubAds._interstitialOnExit);
                exit = false;                
            }
           

            // Opening the exit layer hides the three menu buttons; the No branch restores them.
            exitLayer.SetActive(true);
            Rateus.SetActive(false);
            MoreApps.SetActive(false);
            Play.SetActive(false);
        }
    }

    
	public void MenuButtonHandler(Button menuButton)
	{
        
		if (menuButton.tag == "MoreApps")
		{
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
				click.SetActive(true);
                btnClick.Play();
            }
            // Opens an external web page with the platform's default handler; the scene stays
            // loaded.
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.example.canineracer&showAll=1");
			

			Debug.Log ("MoreApp Click");
		} else if (menuButton.tag == "RateUs") {

            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
				click.SetActive(true);
                btnClick.Play();
            }
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.example.canineracer");
			Debug.Log ("RateUs Click");

		}
		else if(menuButton.tag == "Play")
		{ 

            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
				click.SetActive(true);
                btnClick.Play();
            }
            
            Application.LoadLevel("LevelSelection");
		}
        


		else if(menuButton.tag == "Yes")
		{ 
			
			
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
				click.SetActive(true);
                btnClick.Play();
            }
			// Application.Quit has no effect when running in the editor.
			Application.Quit();
		}
		else if(menuButton.tag == "No")
		{
           
             
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
				click.SetActive(true);
                btnClick.Play();
            }
			exitLayer.SetActive(false);
            Rateus.SetActive(true);
            MoreApps.SetActive(true);
            Play.SetActive(true);
		}
        else if (menuButton.tag == "Sound")
        {

			// The Sound tag turns sound off (saves 0) and SoundOff turns it back on (saves 1); the
			// click here plays without the sound check, so it is heard in both cases.
			click.SetActive(true);
            btnClick.Play();
            PlayerPrefs.SetInt("SoundValue", 0);
            listner.SetActive(false);
            MainMenuSoundObj.SetActive(false);
        }
        else if (menuButton.tag == "SoundOff")
        {

			click.SetActive(true);
            btnClick.Play();
            listner.SetActive(true);
            MainMenuSoundObj.SetActive(true);
            MainMenuSound.Play();
            PlayerPrefs.SetInt("SoundValue", 1);
        }
	}
}
