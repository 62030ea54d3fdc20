/*
 * Static kill counters readable anywhere; when this component is destroyed, the scene and wave
 * counts reset to zero but the total since start is kept.
 */
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator { 
	public class BasicCounters : MonoBehaviour {
		public static int NUM_KILLED_ENEMIES_SINCE_START = 0;
		
		public static int NUM_KILLED_ENEMIES_PER_SCENE;
		public static int NUM_KILLED_ENEMIES_PER_WAVE;

		void OnDestroy() {
			NUM_KILLED_ENEMIES_PER_SCENE = 0;
			NUM_KILLED_ENEMIES_PER_WAVE = 0;
		}
	}
}
