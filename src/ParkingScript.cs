/*
 * Sets PlayerEnter to 1 while a Player-tagged collider is inside this trigger and to 0 when it
 * leaves, writing to Obj, or to objT when Obj is null.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour {
	public GameManager Obj;

	public TutorialManager objT;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{


		Debug.Log ("Entered");
		if(col.gameObject.tag =="Player")
		{
			if(Obj==null)
			{
				objT.PlayerEnter=1;		
			}else{
				Obj.PlayerEnter=1;	
			}


		}
	}

	void OnTriggerExit(Collider Col)
	{
		Debug.Log ("Exit");
		if (Col.gameObject.tag == "Player") {

			if(Obj==null)
			{
				objT.PlayerEnter=0;		
			}else{
				Obj.PlayerEnter=0;	
			}
		}
	}
}
