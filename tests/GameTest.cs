using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state (TRIGGERED_CAR, LoadLevel, PlayerPrefs…), so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with the game's static state reset.
/// </summary>
public abstract class GameTest {

	protected GameTest () {
		SceneManager.LoadScene ("Empty");
		PlayerPrefs.DeleteAll ();
		RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR = string.Empty;
	}

	protected static Material[] Materials (int count) {
		Material[] materials = new Material[count];
		for (int i = 0; i < count; i++) {
			materials [i] = new Material (Shader.Find ("Standard"));
		}
		return materials;
	}

	/// <summary>
	/// A car with its seat, as the garage holds it.
	/// </summary>
	protected static GameObject Car (string name) {
		GameObject car = new GameObject (name);
		car.AddComponent<EVP.VehicleController> ();
		GameObject seat = new GameObject ("Seat");
		seat.transform.parent = car.transform;
		RALNEVAN.RFPSMP2.VehicleMainCharacterPosition position = seat.AddComponent<RALNEVAN.RFPSMP2.VehicleMainCharacterPosition> ();
		position.enterVehicle = new GameObject ("EnterVehicle");
		position.Car_2 = new GameObject[0];
		position.Car_3 = new GameObject[0];
		return car;
	}

	/// <summary>
	/// The player's Character walks into the car's seat trigger.
	/// </summary>
	protected static void Enter (GameObject car) {
		Collider character = new GameObject ("Character").AddComponent<Collider> ();
		RALNEVAN.Basics.BasicFunctions.GetTransformInChildsByName (car.transform, "Seat").gameObject.SendMessage ("OnTriggerEnter", character);
	}
}
