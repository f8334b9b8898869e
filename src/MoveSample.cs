/*
 * Uses iTween to ease the object by -1 on x and back, repeating endlessly after a 0.1-second
 * delay.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {

    void Start(){
        iTween.MoveBy(gameObject,iTween.Hash("x",-1,"easeType","easeInOutExpo","loopType","pingPong","delay",.1));
    }
}
