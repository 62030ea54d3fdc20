using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace EVP
{
    /// <summary>
    /// Tracks a list of vehicles with at most one selected through m_currentVehicle. Selection
    /// disables the old vehicle, activates the new one, routes this object's shared input and
    /// telemetry components to it, points the camera at it and syncs the HUD labels. Selection is
    /// keyed to the static TRIGGERED_CAR name. LateUpdate reads the switch keys, shows speed and
    /// makes MAN follow the car. The paint methods recolour shared materials from PlayerPrefs
    /// indices or UI calls.
    /// </summary>
    public class VehicleManager : MonoBehaviour
    {
        /// <summary>
        /// Body materials picked by vehicle name. GetMaterialForCar reads indices 0, 1, 2, 5, 6 and
        /// 7, and the truck branch of carColor reads 3 and 4. Setting a colour on one of these
        /// changes every renderer that uses the same material.
        /// </summary>
        public Material[] car_materials;
        /// <summary>
        /// Rim materials. GetMaterialForCarRims reads indices 0, 1, 2, 5 and 6, and the truck
        /// branch of carRimsColor reads 3 and 4.
        /// </summary>
        public Material[] car_rims_materials;
        public GameObject colorsPane;
        public VehicleCameraController cameraController;
        /// <summary>
        /// Index in vehicles whose transform name matched TRIGGERED_CAR during the last carSelect.
        /// It is static, so every instance shares it.
        /// </summary>
        public static int defaultVehicle = 0;
        /// <summary>
        /// Static flag that is true from OnEnable until OnDisable of a manager.
        /// </summary>
        public static bool isActivated = false;
        public VehicleController[] vehicles = new VehicleController[0];
        public KeyCode previousVehicleKey = KeyCode.PageUp;
        public KeyCode nextVehicleKey = KeyCode.PageDown;
        public KeyCode alternateNextVehicleKey = KeyCode.Tab;
        /// <summary>
        /// When true and a shared component exists on this GameObject, each vehicle's own input and
        /// telemetry stay disabled and the shared ones drive whichever vehicle is selected.
        /// </summary>
        public bool overrideVehicleComponents = true;
        VehicleController m_currentVehicle;
        /// <summary>
        /// -1 means nothing is selected yet. SelectNextVehicle then starts at index 0, and
        /// SelectPreviousVehicle starts at the last index.
        /// </summary>
        int m_currentVehicleIdx = -1;
        /// <summary>
        /// Object that LateUpdate places at a fixed world offset from the current vehicle, taking
        /// on its rotation.
        /// </summary>
        public GameObject MAN;
        // Common components
        VehicleStandardInput m_commonInput = null;
        /// <summary>
        /// Shared components are fetched from this GameObject in OnEnable. They stay null if
        /// absent, and SetupVehicleComponents then falls back to the per-vehicle components.
        /// </summary>
        VehicleTelemetry m_commonTelemetry = null;
        public GameObject waypoint;
        public GameObject activateMaps;
        public Text speedText;
        public Text absText;
        public Text tcText;
        public Text espText;
        public Text tractionUI;
        public GameObject functionsPanel;
        /// <summary>
        /// carSelect runs before the shared components are fetched. On the first enable,
        /// SelectVehicle therefore sees m_commonInput and m_commonTelemetry as null. Start later
        /// repeats the selection after they are set.
        /// </summary>
        void OnEnable()
        {

            carSelect(); 

            isActivated = true;

            m_commonInput = GetComponent<VehicleStandardInput>();
            m_commonTelemetry = GetComponent<VehicleTelemetry>();

            // A missing "car" or "rim" key gives 5, which carColor and carRimsColor treat as their
            // last colour branch.
            carColor(PlayerPrefs.GetInt("car", 5));
            carRimsColor(PlayerPrefs.GetInt("rim", 5));

        }

        void OnDisable()
        {
            // Re-enable all vehicles when leaving from the first scene
            if (Application.loadedLevel == 0)
            {
                foreach (var vehicle in vehicles)
                {
                    if (vehicle != null)
                        vehicle.gameObject.SetActive(true);
                }
            }

            // Keep the triggered vehicle active
            foreach (var vehicle in vehicles)
            {
                // Vehicles are matched by transform name, so the one whose name equals
                // TRIGGERED_CAR is left active whatever scene is loaded.
                if (vehicle != null && RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR.Equals(vehicle.transform.name))
                    vehicle.gameObject.SetActive(true);
            }

            // An empty TRIGGERED_CAR name falls back to activating the first entry of vehicles.
            if (RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR.Length == 0)
                vehicles[0].gameObject.SetActive(true);

            isActivated = false;
        }

        /// <summary>
        /// Runs after OnEnable. Deactivating every vehicle here leaves m_currentVehicle set, so the
        /// SelectVehicle inside carSelect disables it again before enabling the matching one, now
        /// with the shared components available.
        /// </summary>
        void Start()
        {

            // Disable all vehicles at start
            foreach (var vehicle in vehicles)
                DisableVehicle(vehicle);



            carSelect();

            carColor(PlayerPrefs.GetInt("car", 5));
            carRimsColor(PlayerPrefs.GetInt("rim", 5));

        }


        /// <summary>
        /// Every index whose name equals TRIGGERED_CAR calls SelectVehicle, so with duplicate names
        /// the last match ends up selected. With no match, both the selection and defaultVehicle
        /// stay as they were.
        /// </summary>
        void carSelect()
        {
            for (int i = 0; i < vehicles.Length; i++)
            {

                if (RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR.Equals(vehicles[i].transform.name))
                {
                    defaultVehicle = i;
                    // Select default vehicle
                    SelectVehicle(defaultVehicle);
                }
            }
    }

        /// <summary>
        /// Flips the map panel's visibility and tells ActivateCar which car to use: 0 when the
        /// triggered name contains "Car_2", otherwise 1.
        /// </summary>
        public void startPlaying()
        {
            activateMaps.SetActive(!activateMaps.activeSelf);

            if (RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR.Contains("Car_2")) {
                ActivateCar.activatedCar = 0;
            }
            else {
                ActivateCar.activatedCar = 1;
            }

        }

        /// <summary>
        /// The chosen map index goes into a static field before the scene change, so it outlives
        /// the load of build scene 1.
        /// </summary>
        public void SetMap(int mapIndex)
        {
            LoadLevel.mapIndex = mapIndex;
            SceneManager.LoadScene(1);
        }

        void LateUpdate()
        {
            // Previous is checked before next. If both keys go down in the same frame, the
            // selection steps back and then forward again.
            if (Input.GetKeyDown(previousVehicleKey))
                SelectPreviousVehicle();

            if (Input.GetKeyDown(nextVehicleKey) || Input.GetKeyDown(alternateNextVehicleKey))
                SelectNextVehicle();
            if (m_currentVehicle)
            {
                // Speed is multiplied by 3.6 to give km/h and made positive for reverse.
                // "{0,5:0.0}" pads to five characters with one decimal, so a speed of -12.5 shows
                // as " 45.0 km/h".
                speedText.text = string.Format("{0,5:0.0} km/h", Mathf.Abs(m_currentVehicle.speed * 3.6f));
                var car_pos = m_currentVehicle.transform.position;
                // The offset (x -1, y +1, z -3.5) is in world axes, not the car's local axes. It
                // therefore does not turn with the car, even though the rotation is copied.
                car_pos.x--;
                car_pos.y++;
                car_pos.z -= 3.5f;
                var car_rot = m_currentVehicle.transform.rotation;
                if (MAN)
                {
                    MAN.transform.position = car_pos;
                    MAN.transform.rotation = car_rot;
                }

            }

        }

            /// <summary>
            /// Flips the static open flag that CloseDoorC reads. No vehicle is needed.
            /// </summary>
            public void toggleDoors()
            {
                CloseDoorC.open = !CloseDoorC.open;
            }

            /// <summary>
            /// Finds the front wheel colliders by "FL" and "FR" in their names, and the last match
            /// of each wins. Only FL is compared with 0.2. When it is 0.2 or less, both suspensions
            /// rise by 0.2, otherwise both drop by 0.2. Starting at 0.1 the calls alternate 0.3,
            /// 0.1, 0.3.
            /// </summary>
            public void toggleUpFrontWheels()
            {
                WheelCollider[] wheels = m_currentVehicle.transform.GetComponentsInChildren<WheelCollider>();
                WheelCollider targetWheelFL = null;
                WheelCollider targetWheelFR = null;
                for (int i = 0; i < wheels.Length; i++)
                {
                    if (wheels[i].transform.name.Contains("FL"))
                    {
                        targetWheelFL = wheels[i];
                    }
                    if (wheels[i].transform.name.Contains("FR"))
                    {
                        targetWheelFR = wheels[i];
                    }
                }
                if (targetWheelFL && targetWheelFR && targetWheelFL.suspensionDistance <= 0.2f)
                {
                    targetWheelFL.suspensionDistance += 0.2f;
                    targetWheelFR.suspensionDistance += 0.2f;
                }
                else
                {
                    targetWheelFL.suspensionDistance -= 0.2f;
                    targetWheelFR.suspensionDistance -= 0.2f;
                }
            }

            /// <summary>
            /// Same toggle for the rear pair, found by "RR" and "RL" in the names. Only the RL
            /// wheel's suspension is compared with the 0.2 threshold.
            /// </summary>
            public void toggleUpBackWheels()
            {
                WheelCollider[] wheels = m_currentVehicle.transform.GetComponentsInChildren<WheelCollider>();
                WheelCollider targetWheelBR = null;
                WheelCollider targetWheelBL = null;
                for (int i = 0; i < wheels.Length; i++)
                {
                    if (wheels[i].transform.name.Contains("RR"))
                    {
                        targetWheelBR = wheels[i];
                    }
                    if (wheels[i].transform.name.Contains("RL"))
                    {
                        targetWheelBL = wheels[i];
                    }
                }
                if (targetWheelBL && targetWheelBR && targetWheelBL.suspensionDistance <= 0.2f)
                {
                    targetWheelBL.suspensionDistance += 0.2f;
                    targetWheelBR.suspensionDistance += 0.2f;
                }
                else
                {
                    targetWheelBL.suspensionDistance -= 0.2f;
                    targetWheelBR.suspensionDistance -= 0.2f;
                }
            }

            /// <summary>
            /// An index at or past the end is ignored and nothing changes. A negative index
            /// deselects: the current vehicle is disabled, m_currentVehicle becomes null and the
            /// negative index is stored.
            /// </summary>
            public void SelectVehicle(int vehicleIdx)
            {
                if (vehicleIdx >= vehicles.Length)
                    return;

                // Disable current vehicle if needed
                if (m_currentVehicle != null)
                {
                    DisableVehicle(m_currentVehicle);
                    m_currentVehicle = null;
                }

                // Enable new current vehicle
                if (vehicleIdx >= 0)
                {
                    m_currentVehicle = vehicles[vehicleIdx];
                    // EnableVehicle reads m_currentVehicle through doUIText, so the field must be
                    // assigned before this call.
                    EnableVehicle(m_currentVehicle);

                }

                // Setup the new current vehicle index 
                m_currentVehicleIdx = vehicleIdx;

                if (waypoint && m_currentVehicle)
                {
                    // The waypoint is parented to the selected vehicle and ends at its origin.
                    // This is set through localPosition after parenting, so it moves with the car.
                    waypoint.transform.parent = m_currentVehicle.transform;
                    waypoint.transform.position = Vector3.zero;
                    waypoint.transform.localPosition = Vector3.zero;

                }
            }

            public void SelectPreviousVehicle()
            {
                // Get the previous vehicle index
                int vehicleIdx = m_currentVehicleIdx - 1;
                // Wraps from the first vehicle, or from -1, to the last one. With an empty list
                // the result is -1 and the guard below skips the call.
                if (vehicleIdx < 0)
                    vehicleIdx = vehicles.Length - 1;
                if (vehicleIdx >= 0)
                    SelectVehicle(vehicleIdx);
            }

            public void SelectNextVehicle()
            {
                // Get the next vehicle index
                int vehicleIdx = m_currentVehicleIdx + 1;
                // Wraps past the end to 0. With an empty list, 0 is not below Length, so -1 is
                // passed and the current vehicle is deselected.
                if (vehicleIdx >= vehicles.Length)
                    vehicleIdx = 0;
                SelectVehicle(vehicleIdx < vehicles.Length ? vehicleIdx : -1);
                // Only next-vehicle switching calls ChangeLight on the VehicleStandardInput of
                // this GameObject. Previous-vehicle switching does not.
                GetComponent<VehicleStandardInput>().ChangeLight();

            }

            /// <summary>
            /// Flips ABS on the current vehicle and shows the new state as green for on and gray
            /// for off. toggleTC and toggleESP follow the same pattern. All three need a selected
            /// vehicle.
            /// </summary>
            public void toggleABS()
            {
                m_currentVehicle.absEnabled = !m_currentVehicle.absEnabled;

                if (!m_currentVehicle.absEnabled)
                {
                    absText.color = Color.gray;
                }
                else
                {
                    absText.color = Color.green;
                }
            }

            public void toggleTC()
            {
                m_currentVehicle.tcEnabled = !m_currentVehicle.tcEnabled;

                if (!m_currentVehicle.tcEnabled)
                {
                    tcText.color = Color.gray;
                }
                else
                {
                    tcText.color = Color.green;
                }
            }

            public void toggleESP()
            {
                m_currentVehicle.espEnabled = !m_currentVehicle.espEnabled;

                if (!m_currentVehicle.espEnabled)
                {
                    espText.color = Color.gray;
                }
                else
                {
                    espText.color = Color.green;
                }
            }

            /// <summary>
            /// The label text holds the traction state. From "RWD", the first two entries of wheels
            /// get drive, brake and handbrake turned on and the label reads "4X4". Any other text
            /// turns off only their drive, leaving brake and handbrake as they were, and sets
            /// "RWD".
            /// </summary>
            public void changeTraction()
            {
                if (tractionUI.text.Contains("RWD"))
                {
                    m_currentVehicle.wheels[0].drive = true;
                    m_currentVehicle.wheels[0].brake = true;
                    m_currentVehicle.wheels[0].handbrake = true;
                    m_currentVehicle.wheels[1].drive = true;
                    m_currentVehicle.wheels[1].brake = true;
                    m_currentVehicle.wheels[1].handbrake = true;
                    tractionUI.text = "4X4";
                }
                else
                {
                    m_currentVehicle.wheels[0].drive = false;
                    m_currentVehicle.wheels[1].drive = false;
                    tractionUI.text = "RWD";
                }
            }

            /// <summary>
            /// Called from EnableVehicle with the vehicle just stored in m_currentVehicle. It
            /// resets that vehicle to "RWD" by clearing drive on its first two wheels. It then
            /// colours the ABS, TC and ESP labels from the vehicle's flags, so the HUD matches a
            /// car whose flags were changed earlier.
            /// </summary>
            void doUIText(VehicleController vehicle)
            {
                m_currentVehicle.wheels[0].drive = false;
                m_currentVehicle.wheels[1].drive = false;
                tractionUI.text = "RWD";

                if (!vehicle.espEnabled)
                {
                    espText.color = Color.gray;
                }
                else
                {
                    espText.color = Color.green;
                }

                if (!vehicle.tcEnabled)
                {
                    tcText.color = Color.gray;
                }
                else
                {
                    tcText.color = Color.green;
                }

                if (!vehicle.absEnabled)
                {
                    absText.color = Color.gray;
                }
                else
                {
                    absText.color = Color.green;
                }
            }

            /// <summary>
            /// Null vehicles are ignored. The GameObject is activated first, then the HUD is synced
            /// and the shared components are routed. The camera is updated last, so ResetCamera
            /// works on an active target.
            /// </summary>
            void EnableVehicle(VehicleController vehicle)
            {
                if (vehicle == null)
                    return;

                // Enable vehicle game object
                vehicle.gameObject.SetActive(true);

                doUIText(vehicle);

                // Setup vehicle common components
                SetupVehicleComponents(vehicle, true);

                // Setup vehicle camera if the target has changed
                if (cameraController != null)
                {
                    var vehicleViewConfig = vehicle.GetComponent<VehicleViewConfig>();
                    if (vehicleViewConfig != null)
                    {
                        // Init camera settings
                        cameraController.target = vehicleViewConfig.lookAtPoint != null ? vehicleViewConfig.lookAtPoint : vehicle.transform;
                        cameraController.targetFixedPosition = vehicleViewConfig.driverView;
                        // Some custom settings for drive camera
                        cameraController.smoothFollowSettings.distance = vehicleViewConfig.viewDistance;
                        cameraController.smoothFollowSettings.height = vehicleViewConfig.viewHeight;
                        cameraController.smoothFollowSettings.rotationDamping = vehicleViewConfig.viewDamping;
                        // Some custom settings for orbit camera
                        cameraController.orbitSettings.distance = vehicleViewConfig.viewDistance;
                        cameraController.orbitSettings.minDistance = vehicleViewConfig.viewMinDistance;
                        cameraController.orbitSettings.minVerticalAngle = vehicleViewConfig.viewMinHeight;
                    }
                    else
                    {
                        // Init camera settings
                        cameraController.target = vehicle.transform;
                    }
                    // Apply view 
                    cameraController.ResetCamera();
                }
            }

            /// <summary>
            /// Components are detached first. Zero throttle and full brake are then written, so a
            /// vehicle reactivated later does not resume its last input. The GameObject is
            /// deactivated last.
            /// </summary>
            void DisableVehicle(VehicleController vehicle)
            {
                if (vehicle == null)
                    return;

                // Disable vehicle components
                SetupVehicleComponents(vehicle, false);

                // Stop the vehicle
                vehicle.throttleInput = 0.0f;
                vehicle.brakeInput = 1.0f;

                // Disable the vehicle game object 
                vehicle.gameObject.SetActive(false);
            }

            public void ToggleFunctions()
            {
                functionsPanel.SetActive(!functionsPanel.activeSelf);
            }

            /// <summary>
            /// Decides, for input and telemetry separately, which component drives the vehicle.
            /// When the vehicle has one and a shared one exists, override mode keeps the vehicle's
            /// disabled and the shared one enabled, and points its target at the vehicle or null.
            /// Without override, the vehicle's component follows enabled and the shared one is
            /// turned off. A vehicle without its own component always uses the shared one if
            /// present.
            /// </summary>
            void SetupVehicleComponents(VehicleController vehicle, bool enabled)
            {
                // Telemetry component
                var vehicleTelemetry = vehicle.GetComponent<VehicleTelemetry>();
                // Input component
                var vehicleInput = vehicle.GetComponent<VehicleStandardInput>();
                // Damage component
                var vehicleDamage = vehicle.GetComponent<VehicleDamage>();

                // Handle input
                if (vehicleInput != null)
                {
                    if (m_commonInput != null)
                    {
                        if (overrideVehicleComponents)
                        {
                            // Deactivate vehicle components and use common components
                            vehicleInput.enabled = false;
                            m_commonInput.enabled = true;
                            // In override mode the shared component is never disabled on
                            // deselection. Clearing its target is what detaches it.
                            m_commonInput.target = enabled ? vehicle : null;
                        }
                        else
                        {
                            // Disactivate common components and use vehicle components
                            vehicleInput.enabled = enabled;
                            m_commonInput.enabled = false;
                        }
                    }
                    else
                    {
                        // No common components, just activate / diseable the vehicle component
                        vehicleInput.enabled = enabled;
                    }
                }
                else if (m_commonInput != null)
                {
                    // No vehicle component, activate / disable the common component
                    m_commonInput.enabled = true;
                    m_commonInput.target = enabled ? vehicle : null;
                }

                // Handle telemetry
                if (vehicleTelemetry != null)
                {
                    if (m_commonTelemetry != null)
                    {
                        if (overrideVehicleComponents)
                        {
                            // Deactivate vehicle components and use common components
                            vehicleTelemetry.enabled = false;
                            m_commonTelemetry.enabled = true;
                            m_commonTelemetry.target = enabled ? vehicle : null;
                        }
                        else
                        {
                            // Disactivate common components and use vehicle components
                            vehicleTelemetry.enabled = enabled;
                            m_commonTelemetry.enabled = false;
                        }
                    }
                    else
                    {
                        // No common components, just activate / diseable the vehicle component
                        vehicleTelemetry.enabled = enabled;
                    }
                }
                else if (m_commonTelemetry != null)
                {
                    // No vehicle component, activate / disable the common component
                    m_commonTelemetry.enabled = true;
                    m_commonTelemetry.target = enabled ? vehicle : null;
                }

                // Handle damage system
                if (vehicleDamage != null)
                {
                    // Only the selected vehicle accepts the repair key.
                    vehicleDamage.enableRepairKey = enabled;
                }
            }

            /// <summary>
            /// Names are tested in the order shown and the first substring match wins. A name
            /// containing both "Sedan" and "Car_2" gets index 0. A name that matches nothing gets
            /// null.
            /// </summary>
            public Material GetMaterialForCar(string str)
            {
                if (str.Contains("Sedan"))
                {
                    return car_materials[0];
                }
                if (str.Contains("PBR"))
                {
                    return car_materials[1];
                }
                if (str.Contains("Sport"))
                {
                    return car_materials[2];
                }
                if (str.Contains("INCC"))
                {
                    return car_materials[5];
                }
                if (str.Contains("ICC"))
                {
                    return car_materials[6];
                }
                if (str.Contains("Car_2"))
                {
                    return car_materials[7];
                }
                if (str.Contains("Car_3"))
                {
                    return car_materials[6];
                }
                return null;
            }

            /// <summary>
            /// Does nothing without a selected vehicle. Names containing "Truck" tint body
            /// materials 3 and 4 for indices 0 to 3 and return, so indices 4 and 5 leave trucks
            /// unchanged. Other vehicles get a base colour and a "_SpecColor" on the material
            /// looked up by name. Indices outside 0 to 5 change nothing.
            /// </summary>
            public void carColor(int index)
            {
                if (!m_currentVehicle)
                {
                    return;
                }
                if (m_currentVehicle.transform.name.Contains("Truck"))
                {
                    if (index == 0)
                    {
                        car_materials[3].color = Color.blue;
                        car_materials[4].color = Color.blue;

                    }
                    if (index == 1)
                    {
                        car_materials[3].color = Color.green;
                        car_materials[4].color = Color.green;
                    }
                    if (index == 2)
                    {
                        car_materials[3].color = Color.yellow;
                        car_materials[4].color = Color.yellow;
                    }
                    if (index == 3)
                    {
                        car_materials[3].color = Color.red;
                        car_materials[4].color = Color.red;
                    }
                    return;
                }
                if (index == 0)
                {
                    Color customBlue = new Color();
                    ColorUtility.TryParseHtmlString("#001C81FF", out customBlue);
                    // The material comes from the vehicle's name on each branch. A name matching
                    // no rule in GetMaterialForCar yields null here.
                    Material m_Material = GetMaterialForCar(m_currentVehicle.transform.name);
                    m_Material.color = customBlue;

                    Color customGray = new Color();
                    ColorUtility.TryParseHtmlString("#808080FF", out customGray);
                    m_Material.SetColor("_SpecColor", customGray);
                }
                if (index == 1)
                {
                    Color customGreen = new Color();
                    ColorUtility.TryParseHtmlString("#008101FF", out customGreen);
                    Material m_Material = GetMaterialForCar(m_currentVehicle.transform.name);
                    m_Material.color = customGreen;
                    Color customDarkGreen = new Color();
                    ColorUtility.TryParseHtmlString("#00620DFF", out customDarkGreen);
                    m_Material.SetColor("_SpecColor", customDarkGreen);
                }
                if (index == 2)
                {
                    Color customYellow = new Color();
                    ColorUtility.TryParseHtmlString("#968500FF", out customYellow);
                    Material m_Material = GetMaterialForCar(m_currentVehicle.transform.name);
                    m_Material.color = customYellow;
                    Color customDarkYellow = new Color();
                    ColorUtility.TryParseHtmlString("#636100FF", out customDarkYellow);
                    m_Material.SetColor("_SpecColor", customDarkYellow);
                }
                if (index == 3)
                {
                    Color customRed = new Color();
                    ColorUtility.TryParseHtmlString("#810000FF", out customRed);
                    Material m_Material = GetMaterialForCar(m_currentVehicle.transform.name);
                    m_Material.color = customRed;
                    Color customDarkRed = new Color();
                    ColorUtility.TryParseHtmlString("#940000FF", out customDarkRed);
                    m_Material.SetColor("_SpecColor", customDarkRed);
                }
                if (index == 4)
                {
                    Color customGray = new Color();
                    ColorUtility.TryParseHtmlString("#808080FF", out customGray);
                    Material m_Material = GetMaterialForCar(m_currentVehicle.transform.name);
                    m_Material.color = customGray;
                    m_Material.SetColor("_SpecColor", Color.black);
                }
                if (index == 5)
                {
                    Color customBlack = new Color();
                    ColorUtility.TryParseHtmlString("#1A1A1AFF", out customBlack);
                    Material m_Material = GetMaterialForCar(m_currentVehicle.transform.name);
                    m_Material.color = customBlack;
                    Color customGray = new Color();
                    ColorUtility.TryParseHtmlString("#808080FF", out customGray);
                    m_Material.SetColor("_SpecColor", customGray);
                }
            }

        /// <summary>
        /// Rim lookup follows the same first-match order. "INCC" and "ICC" share index 5, and
        /// "Car_2" and "Car_3" share index 6.
        /// </summary>
        public Material GetMaterialForCarRims(string str)
        {
            if (str.Contains("Sedan"))
            {
                return car_rims_materials[0];
            }
            if (str.Contains("PBR"))
            {
                return car_rims_materials[1];
            }
            if (str.Contains("Sport"))
            {
                return car_rims_materials[2];
            }
            if (str.Contains("INCC"))
            {
                return car_rims_materials[5];
            }
            if (str.Contains("ICC"))
            {
                return car_rims_materials[5];
            }
            if (str.Contains("Car_2"))
            {
                return car_rims_materials[6];
            }
            if (str.Contains("Car_3"))
            {
                return car_rims_materials[6];
            }
            return null;
        }

        /// <summary>
        /// Mirrors carColor for rims, including the "Truck" branch on rim materials 3 and 4.
        /// Indices 0 to 2 set only the base colour, while 3 to 5 also set "_SpecColor". After
        /// choosing 4, which sets a black spec colour, then 1, the rims keep the black spec colour.
        /// </summary>
        public void carRimsColor(int index)
        {
            if (!m_currentVehicle)
            {
                return;
            }
            if (m_currentVehicle.transform.name.Contains("Truck"))
            {
                if (index == 0)
                {
                    car_rims_materials[3].color = Color.blue;
                    car_rims_materials[4].color = Color.blue;

                }
                if (index == 1)
                {
                    car_rims_materials[3].color = Color.green;
                    car_rims_materials[4].color = Color.green;
                }
                if (index == 2)
                {
                    car_rims_materials[3].color = Color.yellow;
                    car_rims_materials[4].color = Color.yellow;
                }
                if (index == 3)
                {
                    car_rims_materials[3].color = Color.red;
                    car_rims_materials[4].color = Color.red;
                }
                return;
            }
            if (index == 0)
            {
                Color customBlue = new Color();
                ColorUtility.TryParseHtmlString("#001C81FF", out customBlue);
                Material m_Material = GetMaterialForCarRims(m_currentVehicle.transform.name);
                m_Material.color = customBlue;
            }
            if (index == 1)
            {
                Color customGreen = new Color();
                ColorUtility.TryParseHtmlString("#008101FF", out customGreen);
                Material m_Material = GetMaterialForCarRims(m_currentVehicle.transform.name);
                m_Material.color = customGreen;
            }
            if (index == 2)
            {
                Color customYellow = new Color();
                ColorUtility.TryParseHtmlString("#968500FF", out customYellow);
                Material m_Material = GetMaterialForCarRims(m_currentVehicle.transform.name);
                m_Material.color = customYellow;
            }
            if (index == 3)
            {
                Color customRed = new Color();
                ColorUtility.TryParseHtmlString("#810000FF", out customRed);
                Material m_Material = GetMaterialForCarRims(m_currentVehicle.transform.name);
                m_Material.color = customRed;
                Color customGray = new Color();
                ColorUtility.TryParseHtmlString("#808080FF", out customGray);
                m_Material.SetColor("_SpecColor", customGray);
            }
            if (index == 4)
            {
                Color customGray = new Color();
                ColorUtility.TryParseHtmlString("#808080FF", out customGray);
                Material m_Material = GetMaterialForCarRims(m_currentVehicle.transform.name);
                m_Material.color = customGray;
                m_Material.SetColor("_SpecColor", Color.black);
            }
            if (index == 5)
            {
                Color customBlack = new Color();
                ColorUtility.TryParseHtmlString("#1A1A1AFF", out customBlack);
                Material m_Material = GetMaterialForCarRims(m_currentVehicle.transform.name);
                m_Material.color = customBlack;
                Color customGray = new Color();
                ColorUtility.TryParseHtmlString("#808080FF", out customGray);
                m_Material.SetColor("_SpecColor", customGray);
            }
        }

    }
}
