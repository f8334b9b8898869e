/*
 * Holds game state as static fields that the other scripts read and write directly; the
 * component's own Start and Update do nothing. Because the fields are static, they belong to no
 * instance and keep their last value until some script sets them.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
    public static int LevelCount;
   
    public static int Level =1;
    public static int LevelNumber;
    public static string Player_Last_Unlock = "Player_Last_Unlock";
    public static  bool pausecontroller;
    public static bool levelComplete;
    public static bool Fire;
    public static bool isGameOver;
    public static bool isLevelComplete;
    
    public static int currentUnlockedLevel = 1;
    public static float Timer = 500;
    public static bool FireLocationHit;
    public static bool sound = true;
    public static bool heyzep = true;
    public static bool LeadboltInter = true;
    public static float Timing = 180;
    /// <summary>
    /// Starts at 1 and rises by one for each dog that finishes, giving the player's placing.
    /// </summary>
    public static int PlayerPosition = 1;
    public static bool PoliceCarHit;
    /// <summary>
    /// CameraControll reads this every frame, and 1 to 4 choose a camera.
    /// </summary>
    public static int CameraValue = 1;
    public static int CivilianCar;
    public static bool JoyStickMovement;
    public static int DogCrossCounter;
    public static bool Dog1, Dog2,Dog3,Dog4,Dog5,Dog6;
    public static bool pause;
    public static bool Dust;
    // Ads on League Selection
    public static int selctionAdCount;
    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
