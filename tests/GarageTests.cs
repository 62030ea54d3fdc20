/*
 * Drives the garage scene through the vehicle manager. Each check loads scene 0, puts the player's
 * character in a car's seat, switches the manager on and runs a frame. It then looks at what the
 * manager did to the cars, the camera, the HUD labels, the wheels and the scene loads. Drive keeps
 * one order: the seat is entered before the manager is switched on. The first check stores the
 * saved colour index before calling Drive, so the manager can read it at start-up.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest {

	/// <summary>
	/// In the garage, the player enters the car's seat, uses the prompt and a frame runs.
	/// </summary>
	static VehicleManager Drive (string car) {
		Scenes.Load ("0");
		Enter (car);
		Get ("VehicleManager").SetActive (true);
		// The one frame lets the newly active manager run its start-up before the caller reads its
		// fields.
		Scenes.Frames (1);
		return Get<VehicleManager> ("VehicleManager");
	}

	[Fact]
	public void TakingTheTriggeredCarMakesItCurrentWithItsSavedColours () {
		// A saved choice of 1 is expected to come back as the body and rim colours checked below,
		// both on slot 1 of the material lists.
		PlayerPrefs.SetInt ("car", 1);
		VehicleManager manager = Drive ("PBR");

		Assert.True (Get ("PBR").activeSelf);
		Assert.False (Get ("Sedan").activeSelf);
		Assert.Equal (Rgb (0x00, 0x81, 0x01), manager.car_materials [1].color);
		Assert.Equal (Rgb (0x1A, 0x1A, 0x1A), manager.car_rims_materials [1].color);
		Assert.Equal ("PBR", manager.cameraController.target.name);
		Assert.Equal (10f, manager.cameraController.orbitSettings.distance);
		Assert.Equal ("RWD", manager.tractionUI.text);
		Assert.Equal (Color.green, manager.absText.color);
		Assert.Equal ("PBR", manager.waypoint.transform.parent.name);

		// Switching the manager off is expected to bring Sedan back as the shown car, even though
		// PBR was taken.
		Get ("VehicleManager").SetActive (false);

		Assert.True (Get ("Sedan").activeSelf);
	}

	[Fact]
	public void PageKeysSwitchCarsAndWrapAround () {
		Drive ("Truck");

		// From Truck, PageDown is expected to land on Sedan and PageUp to return to Truck. Each
		// Press adds the key and runs exactly one frame.
		Press (KeyCode.PageDown);
		Assert.True (Get ("Sedan").activeSelf);
		Assert.False (Get ("Truck").activeSelf);

		Press (KeyCode.PageUp);
		Assert.True (Get ("Truck").activeSelf);
		Assert.False (Get ("Sedan").activeSelf);
	}

	[Fact]
	public void TheHudShowsTheSpeedAndTheManFollowsTheCar () {
		VehicleManager manager = Drive ("Sedan");
		// A speed of -10 should read as 36.0 km/h: the sign is dropped, 10 × 3.6 gives 36, and the
		// text keeps a leading space.
		Get<VehicleController> ("Sedan").speed = -10f;
		Get ("Sedan").transform.position = new Vector3 (10f, 0f, 20f);

		Scenes.Frames (1);

		Assert.Equal (" 36.0 km/h", manager.speedText.text);
		// The car at (10, 0, 20) puts the man at (9, 1, 16.5), which is an offset of (-1, 1, -3.5)
		// from the car.
		Assert.Equal (new Vector3 (9f, 1f, 16.5f), manager.MAN.transform.position);
	}

	[Fact]
	public void AidsFlipAndTheirLabelsFollow () {
		VehicleManager manager = Drive ("Sedan");
		VehicleController car = Get<VehicleController> ("Sedan");

		// The Sedan starts with all three aids on and rear-wheel drive. One call each turns the
		// aids off and switches to 4X4, and a second toggleABS turns ABS back on.
		manager.toggleABS ();
		manager.toggleTC ();
		manager.toggleESP ();
		manager.changeTraction ();

		Assert.False (car.absEnabled || car.tcEnabled || car.espEnabled);
		Assert.Equal (Color.gray, manager.absText.color);
		Assert.Equal (Color.gray, manager.tcText.color);
		Assert.Equal (Color.gray, manager.espText.color);
		Assert.True (car.wheels [0].drive && car.wheels [1].drive);
		Assert.Equal ("4X4", manager.tractionUI.text);

		manager.toggleABS ();
		Assert.Equal (Color.green, manager.absText.color);
	}

	[Fact]
	public void TractionGoesBackToRwdKeepingTheBrakes () {
		VehicleManager manager = Drive ("Sedan");
		VehicleController car = Get<VehicleController> ("Sedan");

		// Two traction changes go RWD → 4X4 → RWD. The front wheels lose drive again but keep
		// their handbrake and brake.
		manager.changeTraction ();
		manager.changeTraction ();

		Assert.False (car.wheels [0].drive || car.wheels [1].drive);
		Assert.True (car.wheels [0].handbrake && car.wheels [1].brake);
		Assert.Equal ("RWD", manager.tractionUI.text);
	}

	[Fact]
	public void SuspensionGoesUpFromLowAndElseDown () {
		VehicleManager manager = Drive ("ICC");

		// Every wheel starts at the engine's default of 0.3. One raise takes the front to 0.4. On
		// the back, the first call raises 0.3 to 0.4 and the second, from 0.4, drops it to 0.2. A
		// tolerance of 4 decimal places absorbs float rounding.
		manager.toggleUpFrontWheels ();
		manager.toggleUpBackWheels ();
		manager.toggleUpBackWheels ();

		Assert.Equal (0.4f, Get<WheelCollider> ("ICC/FL").suspensionDistance, 4);
		Assert.Equal (0.4f, Get<WheelCollider> ("ICC/FR").suspensionDistance, 4);
		Assert.Equal (0.2f, Get<WheelCollider> ("ICC/RL").suspensionDistance, 4);
		Assert.Equal (0.2f, Get<WheelCollider> ("ICC/RR").suspensionDistance, 4);
	}

	[Fact]
	public void DoorsFlipAndTheCarsDoorFollows () {
		VehicleManager manager = Drive ("Car_2");

		// Entering the car opened the doors, so this toggle closes them. The frame lets the car's
		// open and closed door objects catch up.
		manager.toggleDoors ();
		Scenes.Frames (1);

		Assert.False (CloseDoorC.open);
		Assert.False (Get ("Car_2/DoorOpen").activeSelf);
		Assert.True (Get ("Car_2/DoorClosed").activeSelf);
	}

	[Fact]
	public void TheFunctionsPanelShowsAndHides () {
		VehicleManager manager = Drive ("Sedan");

		manager.ToggleFunctions ();
		Assert.True (manager.functionsPanel.activeSelf);

		manager.ToggleFunctions ();
		Assert.False (manager.functionsPanel.activeSelf);
	}

	[Fact]
	public void AMapIsChosenAndLoadedThroughTheLoader () {
		VehicleManager manager = Drive ("Car_2");

		// startPlaying only shows the map panel. SetMap then loads the map through the loader,
		// which needs one more frame before build index 4 is current.
		manager.startPlaying ();
		Assert.True (manager.activateMaps.activeSelf);
		Assert.Equal (0, ActivateCar.activatedCar);

		manager.SetMap (4);
		Scenes.Frames (1);
		Assert.Equal (4, Application.loadedLevel);
	}
}
