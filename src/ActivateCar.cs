/*
 * On start, enables the cars entry picked by the shared static activatedCar index.
 */
using UnityEngine;

public class ActivateCar : MonoBehaviour {

	public GameObject[] cars;
	public static int activatedCar = 0;

	void Start () {
		cars [activatedCar].SetActive (true);
	}
}
