using RALNEVAN.RFPSMP2;
using UnityEngine;
using Xunit;

public class SeatTests : GameTest {

	[Fact]
	public void SeatsRegisterWithTheirCarAndTheLowestIndexFreeSeatIsGiven () {
		GameObject car = new GameObject ("Sedan");
		car.SetActive (false);
		VehicleMainCharacterPositionHandler handler = car.AddComponent<VehicleMainCharacterPositionHandler> ();
		Seat (car, 2);
		Seat (car, 1);
		car.transform.GetChild (0).position = new Vector3 (1f, 0f, 0f);
		car.transform.GetChild (1).position = new Vector3 (2f, 0f, 0f);
		car.SetActive (true);

		Assert.Equal (new Vector3 (2f, 0f, 0f), handler.GetAvailablePosition ());
	}

	[Fact]
	public void WithNoSeatTheHandlerGivesFourUnitsToItsRight () {
		VehicleMainCharacterPositionHandler handler = new GameObject ("Sedan").AddComponent<VehicleMainCharacterPositionHandler> ();
		handler.transform.position = new Vector3 (1f, 0f, 0f);

		Assert.Equal (new Vector3 (5f, 0f, 0f), handler.GetAvailablePosition ());
	}
}
