using UnityEngine;

public class WheelRotatingScript : MonoBehaviour {

	public MovingCar obj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins 10 degrees a frame only while obj.isTyreRotating is true.
		if (obj.isTyreRotating == true) {
			transform.Rotate(Vector3.right*10); //rot speed
		} else {
			transform.Rotate(Vector3.zero);
		}
	}
}
