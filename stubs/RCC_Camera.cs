// Stand-in for the follow camera of the car-controller package that the game uses (not here): the
// car it follows, set by ControllingPlayerCamera.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
	public Transform playerCar;
}
