/*
 * Sends a NavMeshAgent through target[0..limit] in order, advancing within 0.2 units, then stops
 * it and clears isTyreRotating; target needs limit+1 entries.
 */
using UnityEngine;

public class MovingCar : MonoBehaviour {

	public bool isTyreRotating;
	public Transform[] target;
	NavMeshAgent agent;
	int j = 0;
	public int limit;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent> ();
		GotoNextPoint ();
	}
	
	void FixedUpdate () {
			if (agent.remainingDistance <0.2f ) {
				GotoNextPoint ();
			}
	}
	
	void GotoNextPoint(){
		if (j > limit) {
			agent.Stop();
			isTyreRotating=false;
		}else{
			agent.destination = target [j].position;	
			j=j+1;
		}
	}
}
