/*
 * When started, loads the scene whose build index is levelIndex, or mapIndex when levelIndex is
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EasyRoads3Dv3;

	public class LoadLevel : MonoBehaviour {
	
		public static int mapIndex = 0;
		public static int levelIndex = 0;
		void Start () {
			// A levelIndex of zero means "unset", so scene 0 is reachable only through mapIndex.
			SceneManager.LoadScene (levelIndex != 0 ? levelIndex : mapIndex);
	}
	

	
	}
