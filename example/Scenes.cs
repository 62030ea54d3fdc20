using System.Collections.Generic;
using System.Linq;
using EVP;
using RALNEVAN.Basics;
using RALNEVAN.Generic;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.RFPSMP2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds each scene's objects in code when it loads, and runs frames.
/// Scenes: 0 the garage, 1 the loader, Menu the main menu; every other index or name is a stage.
/// </summary>
public static class Scenes {

	static readonly List<GameObject> objects = new List<GameObject> ();
	static readonly List<GameObject> toActivate = new List<GameObject> ();
	static readonly HashSet<GameObject> started = new HashSet<GameObject> ();

	static Scenes () {
		SceneManager.sceneLoaded += (scene, mode) => Build (scene.name);
	}

	/// <summary>
	/// Loads a scene by build index or by name.
	/// </summary>
	public static void Load (string scene) {
		int index;
		if (int.TryParse (scene, out index)) {
			SceneManager.LoadScene (index);
		} else {
			SceneManager.LoadScene (scene);
		}
	}

	/// <summary>
	/// The first object of that name built so far and not destroyed, active or not; "Car_2/FL"
	/// names a descendant.
	/// </summary>
	public static GameObject Get (string path) {
		string[] names = path.Split ('/');
		GameObject found = objects.First (go => go && go.name == names [0]);
		foreach (string name in names.Skip (1)) {
			found = BasicFunctions.GetTransformInChildsByName (found.transform, name).gameObject;
		}
		return found;
	}

	/// <summary>
	/// Frames of 1/60 s: Start where due, then Update, then LateUpdate, over the objects active when
	/// the frame begins, skipping those that a scene load destroyed or that went inactive.
	/// </summary>
	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Time.deltaTime = 1f / 60f;
			GameObject[] active = (GameObject[])Object.FindObjectsOfType (typeof (GameObject));
			foreach (GameObject go in active) {
				if (Live (go) && started.Add (go)) go.SendMessage ("Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" }) {
				foreach (GameObject go in active) {
					if (Live (go)) go.SendMessage (message);
				}
			}
			Input.pressed.Clear ();
		}
	}

	static bool Live (GameObject go) {
		return go && go.activeInHierarchy;
	}

	static void Build (string scene) {
		objects.RemoveAll (go => !go);
		if (scene == "0") {
			Garage ();
		} else if (scene == "1") {
			Make ("LoadLevel").AddComponent<LoadLevel> ();
		} else if (scene == "Menu") {
			Menu ();
		} else {
			Stage (scene);
		}
		foreach (GameObject go in toActivate) {
			go.SetActive (true);
		}
		toActivate.Clear ();
	}

	/// <summary>
	/// Roots stay inactive while the scene is built, so that their scripts wake with their fields
	/// set, as a scene's do; those that start active are turned on when the scene is complete.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		objects.Add (go);
		if (parent) {
			go.transform.parent = parent.transform;
			go.SetActive (active);
		} else {
			go.SetActive (false);
			if (active) toActivate.Add (go);
		}
		return go;
	}

	static Text Label (string name) {
		Text label = Make (name).AddComponent<Text> ();
		label.text = name;
		return label;
	}

	static Material[] Materials (params string[] names) {
		return names.Select (name => new Material (Shader.Find ("Standard")) { name = name }).ToArray ();
	}

	static void Garage () {
		Material[] body = Materials ("Sedan", "PBR", "Sport", "Truck", "TruckTrailer", "INCC", "ICC", "Car_2", "Car_3", "Motor");
		Material[] rims = Materials ("Sedan", "PBR", "Sport", "Truck", "TruckTrailer", "ICC", "Car_2", "Car_3", "Motor");
		Make ("Character").AddComponent<Collider> ();
		GameObject prompt = Make ("EnterVehicle", null, false);
		List<VehicleController> vehicles = new List<VehicleController> ();
		foreach (string name in new[] { "Sedan", "PBR", "Car_2", "Car_3", "ICC", "Truck" }) {
			GameObject car = Make (name);
			VehicleController controller = car.AddComponent<VehicleController> ();
			controller.wheels = new[] { new Wheel (), new Wheel (), new Wheel (), new Wheel () };
			car.AddComponent<VehicleViewConfig> ();
			car.AddComponent<VehicleMainCharacterPositionHandler> ();
			if (name == "Car_3") car.AddComponent<RigidbodyPause> ();
			Seat (car, prompt);
			foreach (string wheel in new[] { "FL", "FR", "RL", "RR" }) {
				Make (wheel, car).AddComponent<WheelCollider> ().suspensionDistance = 0.2f;
			}
			CloseDoorC door = Make ("Door", car).AddComponent<CloseDoorC> ();
			door.openDoor = Make ("DoorOpen", door.gameObject, false);
			door.closedDoor = Make ("DoorClosed", door.gameObject);
			car.transform.position = new Vector3 (10f * vehicles.Count, 0f, 0f);
			vehicles.Add (controller);
		}
		Seat (Make ("Motor"), prompt);

		GameObject managerObject = Make ("VehicleManager", null, false);
		managerObject.AddComponent<VehicleStandardInput> ();
		managerObject.AddComponent<VehicleTelemetry> ();
		VehicleManager manager = managerObject.AddComponent<VehicleManager> ();
		manager.car_materials = body;
		manager.car_rims_materials = rims;
		manager.vehicles = vehicles.ToArray ();
		manager.cameraController = Make ("Camera").AddComponent<VehicleCameraController> ();
		manager.MAN = Make ("MAN");
		manager.waypoint = Make ("Waypoint");
		manager.activateMaps = Make ("Maps", null, false);
		manager.functionsPanel = Make ("Functions", null, false);
		manager.speedText = Label ("Speed");
		manager.absText = Label ("ABS");
		manager.tcText = Label ("TC");
		manager.espText = Label ("ESP");
		manager.tractionUI = Label ("Traction");

		CARS cars = Make ("CARS").AddComponent<CARS> ();
		cars.cars = vehicles.Select (vehicle => vehicle.gameObject).ToArray ();
		cars.car_materials = body;
		cars.car_rims_materials = rims;
		cars.levels = Make ("Levels", null, false);
		cars.colors = Make ("Colors");
	}

	static void Seat (GameObject vehicle, GameObject prompt) {
		VehicleMainCharacterPosition seat = Make ("Seat", vehicle).AddComponent<VehicleMainCharacterPosition> ();
		seat.enterVehicle = prompt;
		seat.Car_2 = Extras (vehicle, "Car_2");
		seat.Car_3 = Extras (vehicle, "Car_3");
	}

	/// <summary>
	/// The extra parts that car shows while the player is at its seat.
	/// </summary>
	static GameObject[] Extras (GameObject vehicle, string car) {
		return vehicle.name == car ? new[] { Make (car + "_Extras", vehicle, false) } : new GameObject[0];
	}

	static void Menu () {
		GameObject menu = Make ("Menu");
		menu.AddComponent<MenuHandler> ();
		Make ("MenuButton_Back", menu).AddComponent<MenuButton2D> ();
		Make ("MenuButton_Continue", menu).AddComponent<MenuButton2D> ();
		GameObject text = Make ("TextPackUpdates", menu);
		text.AddComponent<TextMesh> ();
		text.AddComponent<GenericText> ();
		Make ("MenuCamera", menu).AddComponent<Camera> ();
		foreach (string button in new[] { "SelectedScene_1", "SelectedScene_2", "DetailLevel_1", "DetailLevel_2", "DetailLevel_3", "DifficultyEasy", "DifficultyMedium", "DifficultyHard" }) {
			Make ("MenuButton_" + button, menu).AddComponent<MenuButton3D> ();
		}
		Make ("SceneConnector").AddComponent<SceneConnector> ();
	}

	static void Stage (string scene) {
		Make ("ActivateCar").AddComponent<ActivateCar> ().cars = new[] { Make ("Car_2", null, false), Make ("Car", null, false) };
		Make ("Back").AddComponent<Back> ();
		Make ("BasicCounters").AddComponent<BasicCounters> ();
		MainHUD hud = Make ("HUD").AddComponent<MainHUD> ();
		hud.secondaryMessageText = Make ("SecondaryMessage", hud.gameObject).AddComponent<Text> ();
		hud.WaveBG = Make ("WaveBG", hud.gameObject, false).AddComponent<GenericFadingImage> ();
		Make ("RespawnerFirstWave").AddComponent<EnemyRespawner> ().waveIndexRange = new Vector2 (0f, 0f);
		Make ("RespawnerLaterWaves").AddComponent<EnemyRespawner> ().waveIndexRange = new Vector2 (1f, 3f);
		if (scene == "Waves") {
			WaveHandler waves = Make ("WaveHandler").AddComponent<WaveHandler> ();
			waves.waveNumber = 2;
			waves.timeBetweenWaves = 2f;
			waves.minEnemiesToKillPerWaveList.Add (3);
			waves.waveSceneList.Add (new Object { name = "Arena" });
			waves.waveSceneList.Add (new Object { name = "Harbour" });
		}
	}
}
