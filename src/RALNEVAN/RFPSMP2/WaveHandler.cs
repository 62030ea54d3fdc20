/*
 * Runs an endless cycle of waves across scenes, as one object kept alive through scene loads.
 * Update polls HandleWaves, a state machine that fades in a HUD backdrop and loads the next scene
 * from waveSceneList. It then counts down timeBetweenWaves and lets enemy respawners work during
 * each wave until enough kills are counted. After waveNumber waves it returns to loading. Wave
 * state and wave index are static, so they start at loading and 0 and survive scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.Generic;
using RALNEVAN.Basics;
using System.Linq;
using UnityEngine.SceneManagement;

// RFPSMP2 configurations

namespace RALNEVAN.RFPSMP2
{
    public class WaveHandler : MonoBehaviour
    {
        public static WaveHandler Singleton = null; // Singleton

        /// <summary>
        /// Number of waves per scene; Start also pads minEnemiesToKillPerWaveList to this length.
        /// </summary>
        public int waveNumber = 4;
        public float timeBetweenWaves = 30.0f;
        public List<int> minEnemiesToKillPerWaveList = new List<int>();
        public List<Object> waveSceneList = new List<Object>();

        private List<EnemyRespawner> enemyRespawnerList = new List<EnemyRespawner>();

        private enum WaveState
        {
            loading,
            waitingForNext,
            inWave,
            finishedActualWave,
            final
        }
        private static WaveState WAVE_STATE;
        private static int ACTUAL_WAVE_INDEX;
        private float timeToNextWave;
        private float timeInFinal;
        private int actualSceneIndex;

        void Start()
        {
            if(Singleton)
            {
                // A later copy, such as one placed in the next loaded scene, removes its own
                // object, so only the first copy survives.
                Destroy(gameObject, 0.0f);
                return;
            }
            DontDestroyOnLoad(this);
            Singleton = this;

            // Padding with 1 keeps every index below waveNumber valid: waveNumber 4 with {3,5}
            // becomes {3,5,1,1}.
            while(minEnemiesToKillPerWaveList.Count < waveNumber)
            {
                minEnemiesToKillPerWaveList.Add(1);
            }

            Reset();
        }

        private void Reset()
        {
            ACTUAL_WAVE_INDEX = 0;
            BasicCounters.NUM_KILLED_ENEMIES_PER_SCENE = 0;
            BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 0;
            timeToNextWave = timeBetweenWaves;
        }

        private void GetActualEnemySpawnerList()
        {
            enemyRespawnerList.Clear();
            // Runs on every frame of the countdown, so respawners in a freshly loaded scene are
            // found and held off until the wave starts.
            enemyRespawnerList = (FindObjectsOfType(typeof(EnemyRespawner)) as EnemyRespawner[]).ToList<EnemyRespawner>();
            for(int i = 0; i < enemyRespawnerList.Count; ++i)
            {
                enemyRespawnerList[i].allowRespawn = false;
            }
        }

        private void HandleWaves()
        {
            switch(WAVE_STATE)
            {
                case WaveState.loading:

                    MainHUD.Singleton.WaveBG.gameObject.SetActive(true); 
                    MainHUD.Singleton.WaveBG.IncrementFading();
                    if(MainHUD.Singleton.WaveBG.fading >= 1.0f)
                    {
                        WAVE_STATE = WaveState.waitingForNext;
                        ACTUAL_WAVE_INDEX = 0;
                        // ChangeScene also calls Reset, which restarts the countdown and clears
                        // the kill counters for the new scene.
                        ChangeScene();
                    }

                    break;
                case WaveState.waitingForNext:

                    MainHUD.Singleton.WaveBG.DecrementFading();
                    if(MainHUD.Singleton.WaveBG.fading <= 0.0f) MainHUD.Singleton.WaveBG.gameObject.SetActive(false);

                    GetActualEnemySpawnerList();

                    if(timeToNextWave > 0.0f)
                    {
                        // The cast truncates, so 29.7 seconds shows as 29.
                        MainHUD.Singleton.ShowSecondaryMessage(((int) timeToNextWave).ToString() + " seconds left to next wave", 1.0f);
                        timeToNextWave -= Time.deltaTime;
                    }
                    else
                    {
                        MainHUD.Singleton.ShowSecondaryMessage("WAVE " + (ACTUAL_WAVE_INDEX + 1).ToString() + "!", 4.0f);
                        // The counters are zeroed when the wave starts, so kills during the
                        // countdown do not count toward it.
                        BasicCounters.NUM_KILLED_ENEMIES_PER_SCENE = 0;
                        BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 0;
                        WAVE_STATE = WaveState.inWave;
                    }

                    break;
                case WaveState.inWave:

                    for(int i = 0; i < enemyRespawnerList.Count; ++i)
                    {
                        // Re-evaluated every frame; the range is inclusive at both ends and
                        // zero-based, so (1,2) spawns during the waves shown as WAVE 2 and WAVE 3.
                        enemyRespawnerList[i].allowRespawn = (enemyRespawnerList[i].waveIndexRange.x <= ACTUAL_WAVE_INDEX && enemyRespawnerList[i].waveIndexRange.y >= ACTUAL_WAVE_INDEX);
                    }
                    if(BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE >= minEnemiesToKillPerWaveList[ACTUAL_WAVE_INDEX])
                    {
                        MainHUD.Singleton.ShowSecondaryMessage("WAVE " + (ACTUAL_WAVE_INDEX + 1).ToString() + " FINISHED!", 2.0f);
                        WAVE_STATE = WaveState.finishedActualWave;
                    }
                    
                    break;
                case WaveState.finishedActualWave:
                    
                    BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE = 0;
                    timeToNextWave = timeBetweenWaves;
                    ACTUAL_WAVE_INDEX++;
                    // With waveNumber 4, the index runs from 0 to 3; reaching 4 ends this scene's
                    // waves.
                    if(ACTUAL_WAVE_INDEX >= waveNumber)
                    {
                        timeInFinal = 4.0f;
                        WAVE_STATE = WaveState.final;
                    }
                    else
                    {
                        WAVE_STATE = WaveState.waitingForNext;
                    }
                    
                    break;
                case WaveState.final:

                    // Starting from 4 seconds, the message repeats every frame during the last 2
                    // seconds, and then loading begins.
                    if(timeInFinal <= 2.0f) MainHUD.Singleton.ShowSecondaryMessage("NEW CHALLENGE ACCEPTED!", 4.0f);
                    if(timeInFinal <= 0.0f) WAVE_STATE = WaveState.loading;
                    timeInFinal -= Time.deltaTime;

                    break;
                default:
                    break;
            }
        }

        private void ChangeScene()
        {
            // The index is advanced before loading and starts at 0, so with three scenes they load
            // in the order 1, 2, 0, 1.
            actualSceneIndex++;
            if(actualSceneIndex >= waveSceneList.Count)
            {
                actualSceneIndex = 0;
            }

            MainHUD.Singleton.WaveBG.gameObject.SetActive(true);
            // The backdrop is forced to full fading before the load; waitingForNext then fades it
            // out in the new scene.
            MainHUD.Singleton.WaveBG.fading = 1.0f;

            SceneManager.LoadScene(waveSceneList[actualSceneIndex].name);

            Reset();
        }

        void Update()
        {
            // HandleWaves reaches through MainHUD.Singleton, and in its loading and waiting states
            // through WaveBG, so nothing runs until both exist.
            if(!MainHUD.Singleton) return;
            if(!MainHUD.Singleton.WaveBG) return;

            HandleWaves();
        }
    }
}
