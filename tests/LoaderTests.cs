using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoaderTests : GameTest {

	static void StartLoader () {
		SceneManager.LoadScene (1);
		new GameObject ("LoadLevel").AddComponent<LoadLevel> ().gameObject.SendMessage ("Start");
	}

	[Fact]
	public void LoadsTheChosenStage () {
		LoadLevel.levelIndex = 5;
		LoadLevel.mapIndex = 3;

		StartLoader ();

		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void WithNoStageLoadsTheChosenMap () {
		LoadLevel.mapIndex = 3;

		StartLoader ();

		Assert.Equal (3, Application.loadedLevel);
	}
}
