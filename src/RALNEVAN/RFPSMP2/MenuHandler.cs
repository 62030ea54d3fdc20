/*
 * Drives a four-step main menu (scene, detail level, difficulty, then an info page) whose buttons
 * report their presses through HandleButton. HandleButton changes menuState and remembers the
 * highlighted button of each step. It writes detail level and difficulty straight into
 * GenericSceneConfiguration's static fields, while the chosen scene stays local in selectedLevel
 * until Continue is pressed on the last step. Each frame, Update reads menuState to pick a camera
 * target further along x, moves the camera there along a spline, fades Back and Continue, and
 * counts down the press cooldown that HandleButton sets. Start must run before any press, since it
 * finds the buttons, camera and text that the other methods use.
 */
using UnityEngine;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.Generic;
using RALNEVAN.Basics;
using UnityEngine.SceneManagement;

// RFPSMP2 configurations

namespace RALNEVAN.RFPSMP2
{
    public class MenuHandler : MonoBehaviour
    {
        /// <summary>
        /// Set in Start with no check, so the most recently started MenuHandler is the one stored.
        /// </summary>
        public static MenuHandler Singleton = null; // Singleton

        /// <summary>
        /// Found by child name in Start; only Update fades it, from menuState, and HandleButton
        /// never touches it.
        /// </summary>
        private MenuButton2D MenuButton_Back;
        private MenuButton2D MenuButton_Continue;
        /// <summary>
        /// The highlighted button of each step; while a step's field is null, Update keeps Continue
        /// off for that step.
        /// </summary>
        private Button3D actualSelectedSceneButton;
        private Button3D actualDetailLevelButton;
        private Button3D actualDifficultyButton;
        /// <summary>
        /// Seconds left before another press is accepted; HandleButton sets it to 0.25 and Update
        /// counts it down to 0.
        /// </summary>
        private float counterBetweenSelections = 0.0f;

        // Information Menu
        private GenericText textPackUpdates;

        // CAMERAS
        private Vector3 cameraBasePosition = Vector3.zero;
        /// <summary>
        /// Where Update wants the camera: one of four points along x from cameraBasePosition,
        /// chosen by menuState.
        /// </summary>
        private Vector3 cameraTarget = Vector3.zero;
        private Camera menuCamera;
        /// <summary>
        /// Two-point path from the camera's current position to cameraTarget, rebuilt whenever the
        /// two differ.
        /// </summary>
        private GenericSplineFunction cameraMovementSpline;

        // STATES
        private enum MenuState
        {
            selectingSceneLevel,
            selectingDetailLevel,
            selectingDifficulty,
            showingPackUpdates,
        }
        /// <summary>
        /// Continue moves forward through these in declared order and Back moves backward; Update
        /// maps each one to a camera offset.
        /// </summary>
        private MenuState menuState = MenuState.selectingSceneLevel;
        
        // ACTUAL SELECTED LEVEL
        private int selectedLevel = 2;
        
        // DEFINE INITIAL STARTING STUFF
        void Start()
        {
            // Singleton
            Singleton = this;

            // BUTTONS
            MenuButton_Back = BasicFunctions.GetTransformInChildsByName(transform, "MenuButton_Back").gameObject.GetComponent<MenuButton2D>();
            // Both 2D buttons start at zero fading; from the first Update on, SetFadingByExternal
            // drives them from menuState.
            MenuButton_Back.fading = 0.0f;
            MenuButton_Continue = BasicFunctions.GetTransformInChildsByName(transform, "MenuButton_Continue").gameObject.GetComponent<MenuButton2D>();
            MenuButton_Continue.fading = 0.0f;
            
            // DRAW STUFFS
            textPackUpdates = BasicFunctions.GetTransformInChildsByName(transform, "TextPackUpdates").GetComponent<GenericText>();
            
            // CAMERA
            menuCamera = BasicFunctions.GetTransformInChildsByName(transform, "MenuCamera").gameObject.GetComponent<Camera>();
            // The camera's scene position is the origin for all four step positions in Update.
            cameraBasePosition = menuCamera.transform.position;
            cameraTarget = cameraBasePosition;
            cameraMovementSpline = new GenericSplineFunction();
            // Both points equal the base position, so before any state change the spline can only
            // return that position.
            cameraMovementSpline.AddPoint(cameraBasePosition, false);
            cameraMovementSpline.AddPoint(cameraBasePosition, true);
            cameraMovementSpline.ForceEnd();
            
            // DEFAULT SELECTIONS
            actualSelectedSceneButton = GameObject.Find("MenuButton_SelectedScene_1").GetComponent<MenuButton3D>();
            actualSelectedSceneButton.selected = true;
            // The highlighted detail button follows the current static DEFAULT_DETAIL_LEVEL, which
            // HandleButton overwrites, so a level chosen earlier in the same run is highlighted
            // again.
            actualDetailLevelButton = GameObject.Find("MenuButton_DetailLevel_" + GenericSceneConfiguration.DEFAULT_DETAIL_LEVEL.ToString()).GetComponent<MenuButton3D>();
            actualDetailLevelButton.selected = true;
            actualDifficultyButton = GameObject.Find("MenuButton_DifficultyMedium").GetComponent<MenuButton3D>();
            actualDifficultyButton.selected = true;
        }
        
        // PARTIAL FUNCTIONS BUTTON HANDLER
        private void SetActualDetailLevelButton(GenericButton button)
        {
            // Unity's object truthiness skips Deselect when nothing is highlighted yet or the
            // object was destroyed.
            if(actualDetailLevelButton) actualDetailLevelButton.Deselect();
            // For a button that is not a Button3D, as yields null, and Update then keeps Continue
            // off for that step.
            actualDetailLevelButton = button as Button3D;
        }
        private void SetActualSelectedSceneButton(GenericButton button)
        {
            if(actualSelectedSceneButton) actualSelectedSceneButton.Deselect();
            actualSelectedSceneButton = button as Button3D;
        }
        private void SetActualSelectedDifficultyButton(GenericButton button)
        {
            if(actualDifficultyButton) actualDifficultyButton.Deselect();
            actualDifficultyButton = button as Button3D;
        }
        
        // BUTTON HANDLERS
        public void HandleButton(GenericButton button)
        {
            // THIS WAIT IS FOR 3DBUTTONS
            if(counterBetweenSelections > 0.0f) return;
            // Set before any branch, so every press starts the cooldown, including presses on
            // unknown buttons; any press within 0.25 seconds of an accepted one is dropped.
            counterBetweenSelections = 0.25f;

            // MAIN MENU
            if(button.name == "MenuButton_Continue")
            {
                if(menuState == MenuState.selectingSceneLevel)
                {
                    menuState = MenuState.selectingDetailLevel;
                }
                else if(menuState == MenuState.selectingDetailLevel)
                {
                    menuState = MenuState.selectingDifficulty;
                }
                else if(menuState == MenuState.selectingDifficulty)
                {
                    menuState = MenuState.showingPackUpdates;
                }
                else if(menuState == MenuState.showingPackUpdates)
                {
                    // On the last step, Continue leaves menuState unchanged and loads the level
                    // with index selectedLevel; without a SceneConnector, it only writes a log
                    // line and the menu stays where it is.
                    if(SceneConnector.Singleton)
                    {
                        SceneConnector.Singleton.GoToLevelByIndex(selectedLevel);
                    }
                    else
                    {
                        Debug.Log("NOTE -> Singleton not defined, please read _README (IMPORTANT!!!!).txt inside _Documentation to correctly configure all");
                    }
                }
                else
                {
                    menuState = MenuState.selectingDetailLevel;
                }
            }
            else if(button.name == "MenuButton_Back")
            {
                if(menuState == MenuState.selectingDetailLevel)
                {
                    menuState = MenuState.selectingSceneLevel;
                }
                else if(menuState == MenuState.selectingDifficulty)
                {
                    menuState = MenuState.selectingDetailLevel;
                }
                else if(menuState == MenuState.showingPackUpdates)
                {
                    menuState = MenuState.selectingDifficulty;
                }
                else
                {
                    // Back on the first step keeps the menu there.
                    menuState = MenuState.selectingSceneLevel;
                }
            }

            // FOR DETAIL LEVEL BUTTONS
            else if(button.name.StartsWith("MenuButton_DetailLevel_", System.StringComparison.Ordinal))
            {
                SetActualDetailLevelButton(button);
                // The rest of the name after the prefix must be a plain integer for int.Parse:
                // MenuButton_DetailLevel_3 gives 3, which is written globally at once rather than
                // on Continue.
                int detailLevelNumber = int.Parse(button.name.Substring("MenuButton_DetailLevel_".Length, button.name.Length - "MenuButton_DetailLevel_".Length));
                GenericSceneConfiguration.DEFAULT_DETAIL_LEVEL = detailLevelNumber;
            }

            // FOR SCENE BUTTONS
            else if(button.name.StartsWith("MenuButton_SelectedScene_", System.StringComparison.Ordinal))
            {
                SetActualSelectedSceneButton(button);
                int sceneNumber = int.Parse(button.name.Substring("MenuButton_SelectedScene_".Length, button.name.Length - "MenuButton_SelectedScene_".Length));
                // The level index is one above the button's number: MenuButton_SelectedScene_1
                // sets selectedLevel to 2.
                selectedLevel = sceneNumber + 1;
            }
            
            // FOR DIFFICULTY
            else if(button.name.StartsWith("MenuButton_Difficulty", System.StringComparison.Ordinal))
            {
                SetActualSelectedDifficultyButton(button);
                // The name's suffix picks the mode, for example MenuButton_DifficultyHard gives
                // Hard; any other suffix still moves the highlight but leaves DIFFICULTY_MODE
                // unchanged and only logs.
                string selectedDifficulty = button.name.Substring("MenuButton_Difficulty".Length, button.name.Length - "MenuButton_Difficulty".Length);
                if(selectedDifficulty == "Easy")
                {
                    GenericSceneConfiguration.DIFFICULTY_MODE = GenericSceneConfiguration.Difficulty.easy;
                }
                else if(selectedDifficulty == "Medium")
                {
                    GenericSceneConfiguration.DIFFICULTY_MODE = GenericSceneConfiguration.Difficulty.medium;
                }
                else if(selectedDifficulty == "Hard")
                {
                    GenericSceneConfiguration.DIFFICULTY_MODE = GenericSceneConfiguration.Difficulty.hard;
                }
                else
                {
                    Debug.Log("NOTE -> selectedDifficulty not defined: " + selectedDifficulty);
                }
            }
            else
            {
                Debug.Log("NOTE -> Menu button undefined: " + button.name);
            }
        }

        void Update ()
        {
            // Reapplied every frame, so while the menu runs, a cursor lock or hide set elsewhere
            // is undone on this component's next Update.
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            
            switch(menuState)
            {
                // The steps sit 120 units apart on x: scene at +0, detail at +120, difficulty at
                // +240 and info at +360.
                case MenuState.selectingSceneLevel: cameraTarget = cameraBasePosition; break;
                case MenuState.selectingDetailLevel: cameraTarget = cameraBasePosition + new Vector3(120.0f, 0.0f, 0.0f); break;
                case MenuState.selectingDifficulty: cameraTarget = cameraBasePosition + new Vector3(240.0f, 0.0f, 0.0f); break;
                case MenuState.showingPackUpdates: cameraTarget = cameraBasePosition + new Vector3(360.0f, 0.0f, 0.0f); break;
                default: break;
            }
            
            MenuButton_Back.SetFadingByExternal( 
                menuState == MenuState.selectingDetailLevel ||
                menuState == MenuState.selectingDifficulty ||
                menuState == MenuState.showingPackUpdates
            );
            // On the first three steps, Continue is shown only once that step has a highlighted
            // button; on the info page it is always shown.
            MenuButton_Continue.SetFadingByExternal(
                (menuState == MenuState.selectingSceneLevel && actualSelectedSceneButton) ||
                (menuState == MenuState.selectingDetailLevel && actualDetailLevelButton) ||
                (menuState == MenuState.selectingDifficulty && actualDifficultyButton) ||
                (menuState == MenuState.showingPackUpdates)
            );

            // Rebuilding from the camera's current position means a state change during a move
            // redirects the camera from wherever it is, with no jump back; once it arrives, the
            // spline is left alone.
            if(menuCamera.transform.position != cameraTarget)
            {
                cameraMovementSpline.Clear();
                cameraMovementSpline.AddPoint(menuCamera.transform.position, false);
                cameraMovementSpline.AddPoint(cameraTarget, true);
                cameraMovementSpline.Restart();
            }
            // The advance is scaled by Time.deltaTime, so it is per second rather than per frame.
            cameraMovementSpline.UpdateUntilEnd(10000.0f * Time.deltaTime);
            menuCamera.transform.position = cameraMovementSpline.GetActualPoint();

            counterBetweenSelections -= Time.deltaTime;
            // Clamped at zero so the counter stops falling between presses; HandleButton only
            // tests for a value above zero.
            if(counterBetweenSelections <= 0.0f) counterBetweenSelections = 0.0f;

            // DRAW SOME INFORMATION
            textPackUpdates.textMesh.alignment = TextAlignment.Left;
            textPackUpdates.textMesh.anchor = TextAnchor.LowerCenter;
            textPackUpdates.textMesh.fontSize = 180;
            // The text is assigned afresh before the lines are appended, so rebuilding it every
            // frame does not pile up copies.
            textPackUpdates.baseText = "Version " + BasicDefines.VERSION;
            textPackUpdates.baseText += "\nIn the next updates you will find:\n";
            textPackUpdates.baseText += "\n      - More vehicles (including air and sea)";
            textPackUpdates.baseText += "\n      - New scenes, decoys and traps";
            textPackUpdates.baseText += "\n      - Gameplay improvements";
            textPackUpdates.baseText += "\n      - Better sounds and particles";
            textPackUpdates.baseText += "\n      - More weapons (grenades, sniper rifle and more)";
        }
    }
}
