/*
 * Builds the level-selection grid from saved progress. On Start it counts visits and shows an
 * interstitial every third time, seeds the unlock record with 1 on the first run, and unlocks the
 * first N children of Level.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

    private int UnlockedLevel;
    public GameObject Level;

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}

    // Use this for initialization
    void Start () {

		Constants.selctionAdCount++;
		// The counter lives in static Constants, so it survives scene loads; it resets after each
		// ad shown.
		if (Constants.selctionAdCount == 3) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
			Constants.selctionAdCount = 0;
		}

        Constants.levelComplete = false;

        if (!PlayerPrefs.HasKey(Constants.Player_Last_Unlock))
        {
            PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 1);
        }
        UnlockedLevel = PlayerPrefs.GetInt(Constants.Player_Last_Unlock);

        // With 3 unlocked, children 0 to 2 lose their first child object and gain a BoxCollider.
        for (int i = 0; i < Level.transform.GetChildCount(); i++)
        {
            if (i < UnlockedLevel)
            {
                Level.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                Level.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
            }
        }
    }
	
	// Update is called once per frame
    void Update()
    {

    }
}
