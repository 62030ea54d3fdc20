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
		LoadLevel.levelIndex = 0;
		LoadLevel.mapIndex = 0;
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
		Seat (car, 0);
		return car;
	}

	/// <summary>
	/// A seat trigger in the car. While the car is inactive the seat waits to wake, as in a scene.
	/// </summary>
	protected static void Seat (GameObject car, int index) {
		GameObject seat = new GameObject ("Seat");
		seat.transform.parent = car.transform;
		RALNEVAN.RFPSMP2.VehicleMainCharacterPosition position = seat.AddComponent<RALNEVAN.RFPSMP2.VehicleMainCharacterPosition> ();
		position.index = index;
		position.enterVehicle = new GameObject ("EnterVehicle");
		position.Car_2 = new GameObject[0];
		position.Car_3 = new GameObject[0];
	}

	/// <summary>
	/// The player's Character walks into the car's seat trigger.
	/// </summary>
	protected static void Enter (GameObject car) {
		Collider character = new GameObject ("Character").AddComponent<Collider> ();
		RALNEVAN.Basics.BasicFunctions.GetTransformInChildsByName (car.transform, "Seat").gameObject.SendMessage ("OnTriggerEnter", character);
	}
}
