/*
 * Cycles four cameras on a timer. After 10 seconds Cam1 gives way to Cam2, then every 2 seconds
 * the view moves on to Cam3, Cam4 and back to Cam1, where the 10-second wait starts again, so one
 * lap takes 16 seconds. Each coroutine switches one pair and then starts the next, so only one
 * step is ever pending.
 */
using UnityEngine;
using System.Collections;

public class CameraChange : MonoBehaviour {

    public GameObject Cam1;
    public GameObject Cam2;
    public GameObject Cam3;
    public GameObject Cam4;

    void Start()
    {
        StartCoroutine(WaitTime1(10));
    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// The old camera is hidden before the new one is shown, so at most one of the pair is active
    /// after this step.
    /// </summary>
    IEnumerator WaitTime1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Cam1.SetActive(false);
        Cam2.SetActive(true);
        StartCoroutine(WaitTime2(2));
    }
    IEnumerator WaitTime2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Cam2.SetActive(false);
        Cam3.SetActive(true);
        StartCoroutine(WaitTime3(2));
    }
    IEnumerator WaitTime3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Cam3.SetActive(false);
        Cam4.SetActive(true);
        StartCoroutine(WaitTime4(2));
    }
    IEnumerator WaitTime4(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Cam4.SetActive(false);
        Cam1.SetActive(true);
        // Restarting WaitTime1 closes the loop; the chain keeps running until this object is
        // deactivated or destroyed.
        StartCoroutine(WaitTime1(10));
    }
}
