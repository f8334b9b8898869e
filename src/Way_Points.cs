using UnityEngine;

public class Way_Points : MonoBehaviour {
	
	public Transform objectToMoveTowards;
	
	public PathWay path;
	public float speed;
	public float turnSpeed;
	
	public int currentNodeIndex;
	Transform currentNodeTrasform;
	
	public bool isCustomStart;
	
	//move it only when its enabled

	bool follow=true;
	// Use this for initialization
	void Start () {
		follow=false;
		
		Debug.Log("TrainWayPointFollow starts");
		//ready for position states
		if(isCustomStart)
			setCustomStartNode(objectToMoveTowards.gameObject);
		else
			currentNodeTrasform=path.nodes[currentNodeIndex].transform;

	}   
	
	// Update is called once per frame
	void Update ()
	{
		
		if (gameObject.name.Equals("LION") || gameObject.name.Equals("BEAR") || gameObject.name.Equals("HIPPOPOTAMUS"))
		{
			gameObject.animation.Play("run");
			
		}
		
		if (gameObject.name.Equals("Deer new2"))
		{
			gameObject.animation.Play("RunLoop");
		}
		
		if (gameObject.name.Equals("Deer new2"))
			
		{
			gameObject.animation.Play("RunLoop");
		}
		
		if (gameObject.name.Equals("Wolf"))
			
		{
			gameObject.animation.Play("Run");
		}

		
		if (follow) {
			// Clamping to 0..1 keeps the Slerp from overshooting the look rotation on long frames.
			float turnSpeedFactor=Mathf.Clamp01(turnSpeed*Time.deltaTime);
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(objectToMoveTowards.position-transform.position),turnSpeedFactor);
			
			
			// The clamp caps movement at one unit per frame however high speed is set.
			float moveSpeedFactor=Mathf.Clamp01(speed*Time.deltaTime);
			transform.position+=transform.forward*moveSpeedFactor;
			
			Debug.DrawLine(transform.position, objectToMoveTowards.position,Color.cyan);
			
			checkAndChangeNextNode();
		}
	
	}   
	
	//Check the distance of way points and the current Train and change the the target objects to next node
	void checkAndChangeNextNode ()
	{
		//if reached current Node and next Node not end Node target next node
		if((transform.position- path.nodes[currentNodeIndex].transform.position).magnitude<2f && currentNodeIndex<path.nodes.Length-1) 
		{
			currentNodeIndex++;
			objectToMoveTowards=path.nodes[currentNodeIndex];
		}
		
		//moving to start node once the end node is reached
		if(path.isCircular && path.nodes.Length-1==currentNodeIndex && (transform.position- path.nodes[currentNodeIndex].transform.position).magnitude<2f)
		{
			currentNodeIndex=0;
			objectToMoveTowards=path.nodes[currentNodeIndex];
			currentNodeTrasform=path.nodes[currentNodeIndex].transform;
		}
	}
	
	//	select one of the available pathWays
	public void setNewPath(PathWay path_)
	{
		Debug.Log("setting New Path for" +gameObject.name);
		
		path=path_;
		currentNodeIndex=0;
		objectToMoveTowards=path.nodes[currentNodeIndex];
		currentNodeTrasform=path.nodes[currentNodeIndex].transform;
		
		// A new path leaves the object stopped until setCustomStartNode turns following on again.
		follow=false;
		
	}
	
	public void setCustomStartNode(GameObject customStartNode)
	{
		Debug.Log("setting new path with custom node");
		// Nodes are matched by name and the first match wins; with no match the current index is
		// kept, but following still starts.
		for(int i=0;i< path.nodes.Length;i++)
		{
			
			if(customStartNode.name==path.nodes[i].name)
			{
				
				Debug.Log("---->customNodeIndex:"+ i);
				
				currentNodeIndex=i;
				objectToMoveTowards=path.nodes[i];
				currentNodeTrasform=objectToMoveTowards.transform;
				
				break;
			}
		}
		
		follow=true;
		
		
	}
}
