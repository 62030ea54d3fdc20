/*
 * A trigger on a vehicle seat that reacts to colliders whose name contains "Character". On entry
 * it records which vehicle it belongs to, switches on that vehicle's extra objects, shows the
 * enterVehicle prompt and sets the static CloseDoorC.open flag; on exit it reverses those steps.
 * In Awake, each seat registers with a VehicleMainCharacterPositionHandler on a parent, which
 * orders the seats by index.
 */
using UnityEngine;
using RALNEVAN.Basics;
using RALNEVAN.OneClickWeaponCreator;

// RFPSMP2 configurations

namespace RALNEVAN.RFPSMP2
{
    /// <summary>
    /// Seat trigger on a vehicle. Only colliders whose object name contains "Character" show the
    /// boarding prompt and this vehicle's extra parts, and only they hide them again on leaving.
    /// </summary>
    public class VehicleMainCharacterPosition : MonoBehaviour
    {
        /// <summary>
        /// Sort key used by the parent handler; lower values come first.
        /// </summary>
        public int index = 0;
        public GameObject[] Car_2;
        public GameObject[] Car_3;
        /// <summary>
        /// Shared by every seat trigger: the most recent entry writes it. Exit reads this seat's
        /// own entry, triggeredCar.
        /// </summary>
        public static string TRIGGERED_CAR = string.Empty;
        private string triggeredCar = string.Empty;

        private RALNEVAN.Generic.GenericVehicleController parentGenericVehicleController = null;
        private VehicleMainCharacterPositionHandler parentVehicleMainCharacterPositionHandler = null;
        public GameObject enterVehicle;
        private bool available = true;

        void Awake()
        {
            // Every seat resets this shared static flag when it wakes, so the flag starts false in
            // a newly loaded scene.
            CloseDoorC.open = false;
            // The seat registers with its vehicle's handler, when it has one.
            parentVehicleMainCharacterPositionHandler = GetComponentInParent<VehicleMainCharacterPositionHandler>();
            if (parentVehicleMainCharacterPositionHandler) parentVehicleMainCharacterPositionHandler.AddVehicleMainCharacterPosition(this);
        }

        public bool Available
        {
            get { return available; }
        }

        void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.name.Contains("Character"))
            {
                // RFPSMP2 configurations
                if (gameObject.GetComponentInParent<EVP.VehicleController>())
                {
                    // The vehicle name comes from the nearest parent with an
                    // EVP.VehicleController; only when there is none is the direct parent's name
                    // checked, case-insensitively, for truck or motor. If nothing matches,
                    // TRIGGERED_CAR keeps the previous entry's value.
                    TRIGGERED_CAR = gameObject.GetComponentInParent<EVP.VehicleController>().gameObject.transform.name;
                }
                else if (gameObject.transform.parent.name.ToLower().Contains("truck"))
                {
                    TRIGGERED_CAR = "Truck";
                }
                else if (gameObject.transform.parent.name.ToLower().Contains("motor"))
                {
                    TRIGGERED_CAR = "Motor";
                }
                triggeredCar = TRIGGERED_CAR;

                // RFPSMP2 configurations
                if (TRIGGERED_CAR.Contains("Car_2"))
                {
                    foreach (GameObject go in Car_2)
                    {
                    	go.SetActive(true);
                    }
                }
                if (TRIGGERED_CAR.Contains("Car_3"))
                {
                    foreach (GameObject go in Car_3)
                    {
                    	go.SetActive(true);
                    }
                    // A Car_3 seat needs an EVP.RigidbodyPause on a parent; its pause is set on
                    // entry and cleared on exit.
                    gameObject.GetComponentInParent<EVP.RigidbodyPause>().pause = true;
                }

                enterVehicle.SetActive(true);
                CloseDoorC.open = true;
            }
        }

        void OnTriggerExit(Collider col)
        {
            if (!col.gameObject.name.Contains("Character")) return;
            // RFPSMP2 configurations
            if (triggeredCar.Contains("Car_2"))
            {
                foreach (GameObject go in Car_2)
                {
                	go.SetActive(false);
                }
            }
            if (triggeredCar.Contains("Car_3"))
            {
                foreach (GameObject go in Car_3)
                {
                	go.SetActive(false);
                }
                gameObject.GetComponentInParent<EVP.RigidbodyPause>().pause = false;
            }

            // While isActivated is true, exit leaves the prompt and the door flag as they are.
            if (!EVP.VehicleManager.isActivated)
            {
                enterVehicle.SetActive(false);
                CloseDoorC.open = false;
            }
        }
    }
}
