/*
 * Sends the agent to pos[0] on Awake and stops it once within 1 unit.
 */
using UnityEngine;

public class MovingCharacter : MonoBehaviour {
	public Transform[] pos;
	NavMeshAgent agent;
	 void Awake () 
	{
		agent=GetComponent<NavMeshAgent>();
		agent.destination = pos [0].position;
	}
	 void Update () 
	{
		if(agent.remainingDistance < 1f)
		{
			agent.Stop();
			Debug.Log("Work");
		}
	}
}
