/*
 * Uses iTween to rotate the object by 0.25 around x at a steady rate, looping endlessly after a
 * 0.4-second delay.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

    void Start(){
        iTween.RotateBy(gameObject,iTween.Hash("x",.25,"easeType","linear","loopType","loop","delay",.4));
    }
}
