/*
 * Follows the way from garage to stage and back. The CARS panels pick a stage for the entered car,
 * and loader scene 1 loads the stored stage index or else the map index. Escape in a stage returns
 * to the garage, and scene loads reset the per-scene and per-wave kill counters. LoadLevel's
 * static indices carry the choice across loads.
 */
using RALNEVAN.OneClickWeaponCreator;
using UnityEngine;
using Xunit;

public class StageTests : GameTest {

	[Fact]
	public void ALevelSwapsThePanelsAndTheLoaderLoadsTheCarsStage () {
		Scenes.Load ("0");
		Enter ("PBR");
		CARS cars = Get<CARS> ("CARS");

		cars.StartGG ();
		Assert.True (cars.levels.activeSelf);
		Assert.False (cars.colors.activeSelf);

		// For PBR, Level3 picks vehicle 1 and sends the game to the loader, which one frame later
		// loads build index 4.
		cars.Level3 ();
		Assert.Equal (1, EVP.VehicleManager.defaultVehicle);
		Scenes.Frames (1);
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void ACarWithNoStageKeepsTheLastChoice () {
		Scenes.Load ("0");
		Enter ("Car_3");
		// Car_3 has no stage for Level2, so this preset index must survive untouched.
		LoadLevel.levelIndex = 7;

		Get<CARS> ("CARS").Level2 ();

		Assert.Equal (7, LoadLevel.levelIndex);
	}

	[Fact]
	public void TheLoaderLoadsTheStageElseTheMap () {
		LoadLevel.levelIndex = 5;
		LoadLevel.mapIndex = 3;
		Scenes.Load ("1");
		Scenes.Frames (1);
		Assert.Equal (5, Application.loadedLevel);

		// A stage index of 0 counts as none, so the loader falls back to map index 3.
		LoadLevel.levelIndex = 0;
		Scenes.Load ("1");
		Scenes.Frames (1);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void EscapeInAStageGoesBackToTheGarage () {
		LoadLevel.levelIndex = 5;
		Scenes.Load ("5");
		Scenes.Frames (1);

		// Escape clears the stage index. The extra frame is needed before the garage, build index
		// 0, becomes current.
		Press (KeyCode.Escape);
		Scenes.Frames (1);

		Assert.Equal (0, LoadLevel.levelIndex);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void AStageStartsWithTheCarPickedInTheGarage () {
		Scenes.Load ("0");
		Enter ("Sedan");
		Get<EVP.VehicleManager> ("VehicleManager").startPlaying ();

		Scenes.Load ("8");
		Scenes.Frames (1);

		Assert.True (Get ("Car").activeSelf);
		Assert.False (Get ("Car_2").activeSelf);
	}

	[Fact]
	public void LeavingAStageResetsTheSceneAndWaveCountsOnly () {
		Scenes.Load ("5");
		BasicCounters.NUM_KILLED_ENEMIES_SINCE_START = 4;
		BasicCounters.NUM_KILLED_ENEMIES_PER_SCENE = 4;
		BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 4;

		Scenes.Load ("0");

		Assert.Equal (4, BasicCounters.NUM_KILLED_ENEMIES_SINCE_START);
		Assert.Equal (0, BasicCounters.NUM_KILLED_ENEMIES_PER_SCENE);
		Assert.Equal (0, BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE);
	}
}
