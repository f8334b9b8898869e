/*
 * Acts as the finish trigger for the player and six dogs. Each tagged dog that enters raises the
 * shared DogCrossCounter and PlayerPosition and sets its DogN flag, which the matching DogNReached
 * script then acts on. When the player enters, it is moved to P1, P2 or P3 by its placing and
 * loses its Animation and hoMove components. WaitTime then shows the matching message and, six
 * seconds later, sets game over or level complete.
 */
using UnityEngine;
using System.Collections;

public class DogCross : MonoBehaviour {

    public GameObject Message1;
    public GameObject Message2;
    public GameObject Message3;
    public GameObject Message4;
    public GameObject FinalCamera;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter(Collider other)
    {
        // The tag checks are independent, so an object that enters again is counted again. The tag
        // strings must match the scene's tags exactly.
        if (other.gameObject.tag == "Dog1")
        {
            Debug.Log("Dog1 Reach");
            Constants.DogCrossCounter++;
            Constants.PlayerPosition++;
            Constants.Dog1 = true;
        }

        if (other.gameObject.tag == "Dog2")
        {
            Debug.Log("Dog2 Reach");
            Constants.DogCrossCounter++;
            Constants.PlayerPosition++;
            Constants.Dog2 = true;
        }

        if (other.gameObject.tag == "Dog3")
        {
            Debug.Log("Dog3 Reach");
            Constants.DogCrossCounter++;
            Constants.PlayerPosition++;
            Constants.Dog3 = true;
        }

        if (other.gameObject.tag == "Dog4")
        {
            Debug.Log("Dog4 Reach");
            Constants.DogCrossCounter++;
            Constants.PlayerPosition++;
            Constants.Dog4 = true;
        }

        if (other.gameObject.tag == "Dog5")
        {
            Debug.Log("Dog5 Reach");
            Constants.DogCrossCounter++;
            Constants.PlayerPosition++;
            Constants.Dog5 = true;
        }

        if (other.gameObject.tag == "Dog6")
        {
            Debug.Log("Dog6 Reach");
            Constants.DogCrossCounter++;
            Constants.PlayerPosition++;
            Constants.Dog6 = true;
        }

        if (other.gameObject.tag == "Player")
        {
            // The player raises DogCrossCounter but not PlayerPosition, so any dog finishing
            // afterwards still raises PlayerPosition; WaitTime keeps the placing at the finish.
            Constants.DogCrossCounter++;
            // Example: if two dogs entered first, PlayerPosition is 3, so the player is moved to
            // P3 and WaitTime later shows Message3.
            if (Constants.PlayerPosition == 1)
            {
                GameObject.FindWithTag("Player").transform.position = GameObject.Find("P1").transform.position;
                Destroy(GameObject.FindWithTag("Player").GetComponent<Animation>());
                Destroy(GameObject.FindWithTag("Player").GetComponent<hoMove>());
            }
            if (Constants.PlayerPosition == 2)
            {
                GameObject.FindWithTag("Player").transform.position = GameObject.Find("P2").transform.position;
                Destroy(GameObject.FindWithTag("Player").GetComponent<Animation>());
                Destroy(GameObject.FindWithTag("Player").GetComponent<hoMove>());
            }
            if (Constants.PlayerPosition == 3)
            {
                GameObject.FindWithTag("Player").transform.position = GameObject.Find("P3").transform.position;
                Destroy(GameObject.FindWithTag("Player").GetComponent<Animation>());
                Destroy(GameObject.FindWithTag("Player").GetComponent<hoMove>());
            }
            // From fourth place on there is no spot to move to, so the player stays where it
            // crossed but still stops.
            if (Constants.PlayerPosition > 3)
            {
                Destroy(GameObject.FindWithTag("Player").GetComponent<Animation>());
                Destroy(GameObject.FindWithTag("Player").GetComponent<hoMove>());
            }
            // Started once for each time the player enters; the outcome flags are set only when it
            // finishes.
            StartCoroutine(WaitTime(6));
        }
    }
    /// <summary>
    /// Shows the message for the placing at the moment of crossing, then after waitTime sets
    /// exactly one of isGameOver or isLevelComplete.
    /// </summary>
    IEnumerator WaitTime(float waitTime)
    {
        // Placings 1 to 3 end in isLevelComplete, and 4 or more end in isGameOver.
        int position = Constants.PlayerPosition;
        if (Constants.PlayerPosition == 1)
            Message1.SetActive(true);
        if (Constants.PlayerPosition == 2)
            Message2.SetActive(true);
        if (Constants.PlayerPosition == 3)
            Message3.SetActive(true);
        if (Constants.PlayerPosition > 3)
            Message4.SetActive(true);

        yield return new WaitForSeconds(waitTime);
        // Decides on the placing at the finish, so a dog finishing during those six seconds
        // can't turn a win into a loss.
        if (position > 3)
        {
            Constants.isGameOver = true;
        }
        if (position <= 3)
        {
            Constants.isLevelComplete = true;
        }
    }
}
