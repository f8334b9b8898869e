/*
 * Scales coordinates laid out for an 800x480 screen to the current screen size.
 */
using UnityEngine;

public class Utils{

	public Utils (){
	}

	public static float getX(float valX){   
		// Example: getX(400) on a 1600-wide screen gives 50 percent, so it returns 800.
		float percent = valX/800*100;
		return (percent/100)*Screen.width;
	}

	public static float getY(float valY){   
		float percent = valY/480*100;
		return  (percent/100)*Screen.height;
	}

	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}
}
