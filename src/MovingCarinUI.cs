/*
 * Loops a NavMeshAgent through target[0..limit], advancing within 0.01 units; past limit, j resets
 * to 0 and the next check heads back to target[0].
 */
using UnityEngine;

public class MovingCarinUI : MonoBehaviour {

	public Transform[] target;
	NavMeshAgent agent;
	int j = 0;
	public int limit;
	// Use this for initialization
	void Start () {
		j = 0;
		agent = GetComponent<NavMeshAgent> ();
		GotoNextPoint ();
	}
	
	void FixedUpdate () {
		if (agent.remainingDistance < 0.01f) {
			GotoNextPoint ();
		}
	}
	
	void GotoNextPoint(){
		if (j > limit) {
			j=0;
		}else{
			Debug.Log("j value in else: "+j);
			agent.destination = target [j].position;	
			j=j+1;
		}
	}
}
