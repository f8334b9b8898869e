// Stand-in for the hoMove waypoint mover plug-in: while enabled it carries its object along its
// waypoints at its speed, one after another, then stops; written for this project.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 5;
    int next;

    void Update()
    {
        if (waypoints == null || next >= waypoints.Length) return;
        Vector3 toGo = waypoints[next].position - transform.position;
        float step = speed * Time.deltaTime;
        transform.position += Vector3.ClampMagnitude(toGo, step);
        if (toGo.magnitude <= step) next++;
    }
}
