/*
 * Sets the audio listener on or off from the saved "SoundValue" preference, looks up the player,
 * destination and police car by name, then activates the level chosen in Constants.LevelNumber.
 * Once the level is active, its "PlayerStart" and "PoliceCar" markers can be found, and the player
 * and police car are moved onto them.
 */
using UnityEngine;
using System.Collections;

public class GameAndLevelController : MonoBehaviour {
    public GameObject[] Levels;    
    GameObject PlayerStarting;
    GameObject PoliceCar,Starting;
    public GameObject listner;
    GameObject Player;
    GameObject DestinationPoint;
    GameObject policeAudiCar;
   
	void Start () 
    {
        
        // Only 0 and 1 change the listener; any other stored value leaves it as the scene set it.
        // A missing key reads as 0, so the listener is turned off.
        if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            listner.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            listner.SetActive(true);
        }
        Player = GameObject.Find("Civilian_Father");
        DestinationPoint = GameObject.Find("DestinationPoint");
        policeAudiCar = GameObject.Find("Police_Audi_Car");
        // Player and policeAudiCar must be found before CreateLevel, because it moves them.
        CreateLevel(Constants.LevelNumber);
	}
    public void CreateLevel(int levelNumber)
    {
        
        // levelNumber counts from 1, so level 1 uses Levels[0]. A value of 0, or one above
        // Levels.Length, throws.
        GameObject CurrentlevelObject = Levels[levelNumber-1];
        CurrentlevelObject.SetActive(true);
        Constants.LevelNumber = levelNumber;
       
        // GameObject.Find only sees active objects, so the markers are looked up after the level
        // is switched on.
        PlayerStarting = GameObject.Find("PlayerStart");
        PoliceCar = GameObject.Find("PoliceCar");
        Player.transform.position = PlayerStarting.transform.position;
        policeAudiCar.transform.position = PoliceCar.transform.position;

    }
   
    // Update is called once per frame
	void Update () 
    {
	
	}
    IEnumerator WaitTime(float waitTime)
    {
        
        yield return new WaitForSeconds(waitTime);
        
        
         
    }
    IEnumerator WaitTime1(float waitTime)
    {


        yield return new WaitForSeconds(waitTime);


    }
}
