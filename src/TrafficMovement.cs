/*
 * Drives a NavMeshAgent toward a randomly picked target transform and sets the agent's speed from
 * the level number. When Source comes within 3 units of the current target, a new random target is
 * picked.
 */
using UnityEngine;

public class TrafficMovement : MonoBehaviour {
	
	public GameObject Source;
	
	private float distance;
	private float newDistance;
	private float distance2;
	
	private NavMeshAgent agent;
	public Transform[] target;
	private bool setDest;
	private int targetIndex;

	// Use this for initialization
	void Start () {
		 agent = GetComponent<NavMeshAgent>();
		// The target array must not be empty; the integer Random.Range excludes its upper bound,
		// so every index it returns is valid.
		targetIndex = Random.Range(0, target.Length);
	}
	
	// Update is called once per frame
	void Update () {

		// Arrival is measured from Source's position, not from this object's position.
		newDistance = Vector3.Distance(target[targetIndex].position, Source.transform.position);
		
		if (newDistance <= 3f)
		{
			setDest = true;
			// The same index can be drawn again; while Source is still near it, another pick
			// happens next frame.
			SetNewDestination();
			
		}

		else
		{
			agent.SetDestination(target[targetIndex].transform.position);
			
			// Levels 1–2 use 8, levels 3–6 use 15, levels 7, 8 and 10 use 20, and level 9 uses 25;
			// any other level keeps the current speed.
			if (Constants.LevelNumber == 1) {
				agent.speed = 8f;
			}
			
			if (Constants.LevelNumber == 2) {
				agent.speed = 8f;
			}
			if (Constants.LevelNumber == 3) {
				agent.speed = 15f;
			}
			
			if (Constants.LevelNumber == 4) {
				agent.speed = 15f;
			}
			
			if (Constants.LevelNumber == 5) {
				agent.speed = 15f;
			}
			
			if (Constants.LevelNumber == 6) {
				agent.speed = 15f;
			}
			
			if (Constants.LevelNumber == 7) {
				agent.speed = 20f;
			}
			
			if (Constants.LevelNumber == 8) {
				agent.speed = 20f;
			}
			if (Constants.LevelNumber == 9) {
				agent.speed = 25f;
			}
			
			if (Constants.LevelNumber == 10) {
				agent.speed = 20f;
			}
		}


	}
	
	void SetNewDestination()
	{
		targetIndex = Random.Range(0, target.Length);
	}
}
