/*
 * After the finish trigger sets Constants.Dog5, this dog loses hoMove, is moved to P1, P2 or P3
 * according to the current DogCrossCounter, and switches from Run to Rest. Two seconds later the
 * script removes itself from the object.
 */
using UnityEngine;
using System.Collections;

public class Dog5Reached : MonoBehaviour {

    /// <summary>
    /// Set false once the flag is seen, so WaitTime starts only once and not every frame.
    /// </summary>
    bool reach = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Constants.Dog5)
        {
            Destroy(gameObject.GetComponent<hoMove>());


            // The spot is re-chosen on every frame until removal, using the counter's value at
            // that frame rather than at the finish.
            if (Constants.DogCrossCounter == 1)
            {
                gameObject.transform.position = GameObject.Find("P1").transform.position;
                animation.Stop("Run");
                animation.Play("Rest");
            }
            if (Constants.DogCrossCounter == 2)
            {
                gameObject.transform.position = GameObject.Find("P2").transform.position;
                animation.Stop("Run");
                animation.Play("Rest");
            }
            if (Constants.DogCrossCounter == 3)
            {
                gameObject.transform.position = GameObject.Find("P3").transform.position;
                animation.Stop("Run");
                animation.Play("Rest");
            }
            if (Constants.DogCrossCounter > 3)
            {
                animation.Stop("Run");
                animation.Play("Rest");
            }
            if (reach)
            {
                reach = false;
                StartCoroutine(WaitTime(2));
            }
        }
	}
    IEnumerator WaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Destroy(gameObject.GetComponent<Dog5Reached>());
    }
}
