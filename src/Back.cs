/*
 * Releasing Escape resets LoadLevel.levelIndex to 0 and loads scene build index 1.
 */
using UnityEngine;

public class Back : MonoBehaviour {

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			LoadLevel.levelIndex = 0;
			Application.LoadLevelAsync (1);
		}
	}
}
