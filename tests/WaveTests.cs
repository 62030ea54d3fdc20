/*
 * Plays the survival mode scene frame by frame. It goes through a fade, a switch to the Harbour
 * scene, and a countdown. Then come waves whose end is driven by the per-wave kill counter, and
 * finally a new challenge that moves to the Arena scene. The wave handler keeps its state in a
 * private static field, so the constructor resets that field by reflection before loading Waves.
 */
using System;
using System.Reflection;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.RFPSMP2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WaveTests : GameTest {

	/// <summary>
	/// The survival state is static: each test starts it from the beginning.
	/// </summary>
	public WaveTests () {
		FieldInfo state = typeof (WaveHandler).GetField ("WAVE_STATE", BindingFlags.NonPublic | BindingFlags.Static);
		// Enum.ToObject builds the value 0 of whatever enum type the field has, so the enum's name
		// is never needed here.
		state.SetValue (null, Enum.ToObject (state.FieldType, 0));
		Scenes.Load ("Waves");
	}

	static string Message () {
		return Get<Text> ("SecondaryMessage").text;
	}

	[Fact]
	public void WavesRunFromTheFadeThroughEachWaveToANewChallenge () {
		Scenes.Frames (30);
		Assert.True (Get<RALNEVAN.Generic.GenericFadingImage> ("HUD/WaveBG").fading > 0.4f);
		Scenes.Frames (32);
		Assert.Equal ("Harbour", SceneManager.GetActiveScene ().name);

		Scenes.Frames (60);
		Assert.EndsWith ("seconds left to next wave", Message ());
		Scenes.Frames (70);
		Assert.Equal ("WAVE 1!", Message ());
		Assert.True (Get<EnemyRespawner> ("RespawnerFirstWave").allowRespawn);
		Assert.False (Get<EnemyRespawner> ("RespawnerLaterWaves").allowRespawn);

		// Setting the counter to three finishes wave 1 within one frame. Further down, wave 2
		// finishes once the counter is set to 1.
		BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 3;
		Scenes.Frames (1);
		Assert.Equal ("WAVE 1 FINISHED!", Message ());

		Scenes.Frames (130);
		Assert.Equal ("WAVE 2!", Message ());
		Assert.False (Get<EnemyRespawner> ("RespawnerFirstWave").allowRespawn);
		Assert.True (Get<EnemyRespawner> ("RespawnerLaterWaves").allowRespawn);

		BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 1;
		Scenes.Frames (130);
		Assert.Equal ("NEW CHALLENGE ACCEPTED!", Message ());

		Scenes.Frames (200);
		Assert.Equal ("Arena", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void ASecondHandlerDestroysItself () {
		Scenes.Frames (1);
		WaveHandler first = WaveHandler.Singleton;

		// Loading Waves again brings up a second handler next to the surviving one. After a frame,
		// only the first handler is left.
		Scenes.Load ("Waves");
		Scenes.Frames (1);

		Assert.Same (first, Assert.Single (UnityEngine.Object.FindObjectsOfType (typeof (WaveHandler))));
	}
}
