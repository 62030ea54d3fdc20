using UnityEngine;
using Xunit;

public class PaintTests : GameTest {

	[Fact]
	public void PaintsTheTriggeredCarsBodyAndSavesTheChoice () {
		GameObject car = Car ("Car_2");
		CARS garage = new GameObject ("CARS").AddComponent<CARS> ();
		garage.cars = new[] { Car ("Sedan"), car };
		garage.car_materials = Materials (10);
		garage.car_rims_materials = Materials (9);
		Enter (car);

		garage.SetColorToCar (2);

		Assert.Equal (new Color (0x96 / 255f, 0x85 / 255f, 0f, 1f), garage.car_materials [7].color);
		Assert.Equal (new Color (0x63 / 255f, 0x61 / 255f, 0f, 1f), garage.car_materials [7].GetColor ("_SpecColor"));
		Assert.Equal (2, PlayerPrefs.GetInt ("car"));
	}
}
