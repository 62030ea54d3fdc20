/*
 * Paints the car the player has entered in the garage through the CARS component. It checks which
 * material slots change, which specular colours they get, and what is saved.
 */
using UnityEngine;
using Xunit;

public class PaintTests : GameTest {

	public PaintTests () {
		Scenes.Load ("0");
	}

	[Fact]
	public void PaintsTheTriggeredCarsBodyAndRimsAndSavesTheChoices () {
		Enter ("Car_2");
		CARS cars = Get<CARS> ("CARS");

		// Car_2 is expected to map to body slot 7 and rim slot 6. Each call also sets a specular
		// colour and saves the index under "car" or "rim".
		cars.SetColorToCar (2);
		cars.SetColorToRims (3);

		Assert.Equal (Rgb (0x96, 0x85, 0x00), cars.car_materials [7].color);
		Assert.Equal (Rgb (0x63, 0x61, 0x00), cars.car_materials [7].GetColor ("_SpecColor"));
		Assert.Equal (Rgb (0x81, 0x00, 0x00), cars.car_rims_materials [6].color);
		Assert.Equal (Rgb (0x80, 0x80, 0x80), cars.car_rims_materials [6].GetColor ("_SpecColor"));
		Assert.Equal (2, PlayerPrefs.GetInt ("car"));
		Assert.Equal (3, PlayerPrefs.GetInt ("rim"));
	}

	[Fact]
	public void ATruckPaintsSlotsThreeAndFourTogether () {
		Enter ("Truck");
		CARS cars = Get<CARS> ("CARS");

		// For a truck, one call paints both slots 3 and 4 with the same colour, here with a black
		// specular colour.
		cars.SetColorToCar (4);

		Assert.Equal (Rgb (0x80, 0x80, 0x80), cars.car_materials [3].color);
		Assert.Equal (Rgb (0x80, 0x80, 0x80), cars.car_materials [4].color);
		Assert.Equal (Color.black, cars.car_materials [4].GetColor ("_SpecColor"));
	}

	[Fact]
	public void AVehicleThatNoEntryNamesIsNeitherPaintedNorSaved () {
		Enter ("Motor");
		CARS cars = Get<CARS> ("CARS");

		cars.SetColorToCar (1);

		// A colour never set on a Material reads back as the default Color, so this shows slot 9
		// was left unpainted.
		Assert.Equal (new Color (), cars.car_materials [9].color);
		Assert.False (PlayerPrefs.HasKey ("car"));
	}

	[Fact]
	public void StartRewritesOnlyTheKeysThatExist () {
		PlayerPrefs.SetInt ("car", 3);

		// The frame runs the component's start-up. An existing "car" key keeps its value, and no
		// "rim" key is created.
		Scenes.Frames (1);

		Assert.Equal (3, PlayerPrefs.GetInt ("car"));
		Assert.False (PlayerPrefs.HasKey ("rim"));
	}
}
