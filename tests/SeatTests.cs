/*
 * Exercises the seat triggers that tell the game which vehicle the player is at. Entering with the
 * collider of the object named Character records the vehicle in a shared static, shows the enter
 * prompt, opens the doors, shows the car's extras and pauses its rigidbody. Leaving undoes all of
 * this unless the vehicle manager is active. Seats also register with a per-vehicle handler, which
 * hands out a standing position.
 */
using RALNEVAN.RFPSMP2;
using UnityEngine;
using Xunit;

public class SeatTests : GameTest {

	[Fact]
	public void EnteringRecordsTheCarAndShowsItsPartsAndLeavingUndoesIt () {
		Scenes.Load ("0");
		Enter ("Car_3");

		Assert.Equal ("Car_3", VehicleMainCharacterPosition.TRIGGERED_CAR);
		Assert.True (Get ("EnterVehicle").activeSelf);
		Assert.True (CloseDoorC.open);
		Assert.True (Get ("Car_3/Car_3_Extras").activeSelf);
		Assert.True (Get<EVP.RigidbodyPause> ("Car_3").pause);

		Get ("Car_3/Seat").SendMessage ("OnTriggerExit", Get<Collider> ("Character"));

		Assert.False (Get ("EnterVehicle").activeSelf);
		Assert.False (CloseDoorC.open);
		Assert.False (Get ("Car_3/Car_3_Extras").activeSelf);
		Assert.False (Get<EVP.RigidbodyPause> ("Car_3").pause);
	}

	[Fact]
	public void LeavingWhileTheManagerIsOnKeepsThePromptAndDoors () {
		Scenes.Load ("0");
		Enter ("Sedan");
		Get ("VehicleManager").SetActive (true);

		// With the manager switched on, leaving the seat is expected to leave the prompt and the
		// open doors in place.
		Get ("Sedan/Seat").SendMessage ("OnTriggerExit", Get<Collider> ("Character"));

		Assert.True (Get ("EnterVehicle").activeSelf);
		Assert.True (CloseDoorC.open);
	}

	[Fact]
	public void AnotherColliderChangesNothing () {
		Scenes.Load ("0");
		Collider ball = new GameObject ("Ball").AddComponent<Collider> ();

		// A collider not named Character is ignored, both on entry and, further down, on exit.
		Get ("Sedan/Seat").SendMessage ("OnTriggerEnter", ball);

		Assert.Equal (string.Empty, VehicleMainCharacterPosition.TRIGGERED_CAR);
		Assert.False (Get ("EnterVehicle").activeSelf);

		Enter ("Car_3");
		Get ("Car_3/Seat").SendMessage ("OnTriggerExit", ball);

		Assert.True (Get ("EnterVehicle").activeSelf);
		Assert.True (CloseDoorC.open);
		Assert.True (Get ("Car_3/Car_3_Extras").activeSelf);
		Assert.True (Get<EVP.RigidbodyPause> ("Car_3").pause);
	}

	[Theory]
	[InlineData ("Motor", "Motor")]
	[InlineData ("Big truck", "Truck")]
	public void WithNoControllerTheParentNamesTheVehicle (string parent, string vehicle) {
		// Each seat here sits on a bare parent with no vehicle controller. The second case expects
		// "Big truck" to be recorded as "Truck", not by its full name.
		Seat (new GameObject (parent), 0).gameObject.SendMessage ("OnTriggerEnter", new GameObject ("Character").AddComponent<Collider> ());

		Assert.Equal (vehicle, VehicleMainCharacterPosition.TRIGGERED_CAR);
	}

	[Fact]
	public void SeatsRegisterWithTheirCarAndTheLowestIndexFreeSeatIsGiven () {
		GameObject car = new GameObject ("Sedan");
		car.SetActive (false);
		VehicleMainCharacterPositionHandler handler = car.AddComponent<VehicleMainCharacterPositionHandler> ();
		// Seat 2 is added first at x=1 and seat 1 second at x=2. Getting x=2 back shows that the
		// lowest index wins, not the order of adding.
		Seat (car, 2).transform.position = new Vector3 (1f, 0f, 0f);
		Seat (car, 1).transform.position = new Vector3 (2f, 0f, 0f);
		car.SetActive (true);

		Assert.Equal (new Vector3 (2f, 0f, 0f), handler.GetAvailablePosition ());
	}

	[Fact]
	public void WithNoSeatTheHandlerGivesFourUnitsToItsRight () {
		VehicleMainCharacterPositionHandler handler = new GameObject ("Sedan").AddComponent<VehicleMainCharacterPositionHandler> ();
		// With no seat registered, the handler offsets its own position by 4 along x, so (1, 0, 0)
		// gives (5, 0, 0).
		handler.transform.position = new Vector3 (1f, 0f, 0f);

		Assert.Equal (new Vector3 (5f, 0f, 0f), handler.GetAvailablePosition ());
	}
}
