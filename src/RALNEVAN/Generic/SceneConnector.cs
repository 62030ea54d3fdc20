using UnityEngine;
using UnityEngine.SceneManagement;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// Loads the level the menu chooses.
    /// </summary>
    public class SceneConnector : MonoBehaviour
    {
        public static SceneConnector Singleton = null; // Singleton

        void Awake()
        {
            Singleton = this;
        }

        public void GoToLevelByIndex(int index)
        {
            SceneManager.LoadScene(index);
        }
    }
}
