using UnityEngine;

/// <summary>
/// A car door. One flag for every door: the seat trigger sets it and the vehicle manager flips it.
/// </summary>
public class CloseDoorC : MonoBehaviour {

	public static bool open = false;
	public GameObject openDoor;
	public GameObject closedDoor;

	void Update () {
		openDoor.SetActive (open);
		closedDoor.SetActive (!open);
	}
}
