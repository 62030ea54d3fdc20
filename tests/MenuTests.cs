/*
 * Walks the main menu scene by sending mouse-up messages to its buttons and running frames between
 * them. Each Continue moves the menu camera 120 units right, from a page at x=0 to one at x=360,
 * and Back moves it one page left. Continue on the last page stores the chosen detail level and
 * difficulty and loads the selected level. Presses closer together than the menu's lockout are
 * ignored, which is why Click waits 20 frames after each one.
 */
using RALNEVAN.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest {

	public MenuTests () {
		Scenes.Load ("Menu");
		Scenes.Frames (1);
	}

	/// <summary>
	/// A click, then a third of a second, past the menu's lockout.
	/// </summary>
	static void Click (string button) {
		Get (button).SendMessage ("OnMouseUpAsButton");
		Scenes.Frames (20);
	}

	static float CameraX () {
		return Get ("MenuCamera").transform.position.x;
	}

	[Fact]
	public void ContinueAndBackStepThroughThePagesAndTheLastLoadsTheSelectedLevel () {
		// Back is not fading on the first page and is expected to begin fading once the menu
		// leaves it.
		Assert.Equal (0f, Get<MenuButton2D> ("MenuButton_Back").fading);
		Click ("MenuButton_SelectedScene_2");
		Click ("MenuButton_Continue");
		Assert.Equal (120f, CameraX ());
		Assert.True (Get<MenuButton2D> ("MenuButton_Back").fading > 0f);

		Click ("MenuButton_Back");
		Assert.Equal (0f, CameraX ());

		Click ("MenuButton_Continue");
		Click ("MenuButton_DetailLevel_3");
		Click ("MenuButton_Continue");
		Click ("MenuButton_DifficultyHard");
		Click ("MenuButton_Continue");
		Assert.Equal (360f, CameraX ());
		Assert.StartsWith ("Version " + RALNEVAN.Basics.BasicDefines.VERSION, Get<TextMesh> ("TextPackUpdates").text);
		Assert.True (Get<MenuButton3D> ("MenuButton_DifficultyHard").selected);
		Assert.False (Get<MenuButton3D> ("MenuButton_DifficultyMedium").selected);

		Click ("MenuButton_Continue");

		Assert.Equal (3, GenericSceneConfiguration.DEFAULT_DETAIL_LEVEL);
		Assert.Equal (GenericSceneConfiguration.Difficulty.hard, GenericSceneConfiguration.DIFFICULTY_MODE);
		// Choosing scene button 2 is expected to end in build index 3.
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void APressWithinAQuarterSecondOfTheLastIsDropped () {
		// The raw press is followed by only 14 frames, which is under the quarter-second lockout.
		// So the Click that follows is dropped, and the camera moves just one page.
		Get ("MenuButton_Continue").SendMessage ("OnMouseUpAsButton");
		Scenes.Frames (14);
		Click ("MenuButton_Continue");

		Assert.Equal (120f, CameraX ());
	}

	[Fact]
	public void AnUnknownDifficultyOrButtonIsLogged () {
		// These are two buttons the menu does not know: a difficulty named Insane and a plain
		// button. The 20 frames between their presses keep the second press out of the lockout.
		GameObject insane = new GameObject ("MenuButton_DifficultyInsane");
		insane.AddComponent<MenuButton3D> ();
		GameObject help = new GameObject ("MenuButton_Help");
		help.AddComponent<MenuButton3D> ();

		string log = Logged (() => {
			insane.SendMessage ("OnMouseUpAsButton");
			Scenes.Frames (20);
			help.SendMessage ("OnMouseUpAsButton");
		});

		Assert.Contains ("selectedDifficulty not defined: Insane", log);
		Assert.Contains ("Menu button undefined: MenuButton_Help", log);
		Assert.Equal (GenericSceneConfiguration.Difficulty.medium, GenericSceneConfiguration.DIFFICULTY_MODE);
	}

	[Fact]
	public void WithNoSceneConnectorTheLastPageStays () {
		// Without the SceneConnector object, the fourth Continue cannot load anything. It logs
		// instead, and the menu stays on its last page.
		Object.Destroy (Get ("SceneConnector"));

		string log = Logged (() => {
			for (int page = 0; page < 4; page++) {
				Click ("MenuButton_Continue");
			}
		});

		Assert.Contains ("Singleton not defined", log);
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
		Assert.Equal (360f, CameraX ());
	}
}
