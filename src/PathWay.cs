/*
 * Collects the child transforms as path nodes in hierarchy order and, in the editor too, draws
 * magenta lines one unit above consecutive nodes.
 */
using UnityEngine;

[ExecuteInEditMode]

public class PathWay : MonoBehaviour {

	public Transform[] nodes;

	public bool isCircular;

	// Use this for initialization
	void Start () {
	
		Transform[] pathTransforms = GetComponentsInChildren<Transform>(); 

		// Index 0 is this object's own transform, so it is skipped.
		nodes = new Transform[pathTransforms.Length-1];
		for (int i = 0; i < nodes.Length; i++) {

			nodes[i] = pathTransforms[i+1];
                }
	}

	void Update(){

		for(int i=0; i<nodes.Length-1;i++)
		{
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
		}
	}

}
