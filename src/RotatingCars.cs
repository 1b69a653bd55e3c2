using UnityEngine;

public class RotatingCars : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 10 degrees per second about Y, so speed ignores frame rate.
		gameObject.transform.Rotate(0, Time.deltaTime*10, 0);
	}
}
