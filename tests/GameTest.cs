using System;
using System.IO;
using EVP;
using RALNEVAN.Generic;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.RFPSMP2;
using UnityEngine;
using Xunit;

// The game keeps static state (TRIGGERED_CAR, LoadLevel, PlayerPrefs…), so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Resets the game's static state; the scenes come from the example, which plays the engine's part.
/// </summary>
public abstract class GameTest {

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		VehicleMainCharacterPosition.TRIGGERED_CAR = string.Empty;
		LoadLevel.levelIndex = 0;
		LoadLevel.mapIndex = 0;
		ActivateCar.activatedCar = 0;
		VehicleManager.defaultVehicle = 0;
		CloseDoorC.open = false;
		GenericSceneConfiguration.DEFAULT_DETAIL_LEVEL = 2;
		GenericSceneConfiguration.DIFFICULTY_MODE = GenericSceneConfiguration.Difficulty.medium;
		BasicCounters.NUM_KILLED_ENEMIES_SINCE_START = 0;
		BasicCounters.NUM_KILLED_ENEMIES_PER_SCENE = 0;
		BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 0;
		// The survival handler outlives scene loads.
		if (WaveHandler.Singleton) UnityEngine.Object.Destroy (WaveHandler.Singleton.gameObject);
		WaveHandler.Singleton = null;
	}

	protected static GameObject Get (string path) {
		return Scenes.Get (path);
	}

	protected static T Get<T> (string path) {
		return Scenes.Get (path).GetComponent<T> ();
	}

	/// <summary>
	/// The player's Character walks into the car's seat trigger.
	/// </summary>
	protected static void Enter (string car) {
		Get (car + "/Seat").SendMessage ("OnTriggerEnter", Get<Collider> ("Character"));
	}

	protected static void Press (KeyCode key) {
		Input.pressed.Add (key);
		Scenes.Frames (1);
	}

	/// <summary>
	/// A seat trigger on that vehicle, as a scene holds one.
	/// </summary>
	protected static VehicleMainCharacterPosition Seat (GameObject vehicle, int index) {
		GameObject seat = new GameObject ("Seat");
		seat.transform.parent = vehicle.transform;
		VehicleMainCharacterPosition position = seat.AddComponent<VehicleMainCharacterPosition> ();
		position.index = index;
		position.enterVehicle = new GameObject ("EnterVehicle");
		position.Car_2 = new GameObject[0];
		position.Car_3 = new GameObject[0];
		return position;
	}

	protected static Color Rgb (int r, int g, int b) {
		return new Color (r / 255f, g / 255f, b / 255f, 1f);
	}

	/// <summary>
	/// What the game logs while the action runs.
	/// </summary>
	protected static string Logged (Action action) {
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}
}
