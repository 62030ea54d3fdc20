// Stand-ins for the vehicle kit (namespace EVP) that VehicleManager and the seats use: its physics,
// camera and input are not here, only the fields and calls the game's files use.
using UnityEngine;

namespace EVP
{
    public class Wheel
    {
        public bool drive = false;
        public bool brake = true;
        public bool handbrake = false;
    }

    public class VehicleController : MonoBehaviour
    {
        /// <summary>
        /// Metres per second. There is no physics here, so the host sets it.
        /// </summary>
        public float speed = 0.0f;
        public bool absEnabled = true;
        public bool tcEnabled = true;
        public bool espEnabled = true;
        public Wheel[] wheels = new Wheel[0];
        public float throttleInput = 0.0f;
        public float brakeInput = 0.0f;
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;

        /// <summary>
        /// The lights are the renderer's, which is not here.
        /// </summary>
        public void ChangeLight()
        {
        }
    }

    public class VehicleTelemetry : MonoBehaviour
    {
        public VehicleController target;
    }

    public class VehicleDamage : MonoBehaviour
    {
        public bool enableRepairKey = false;
    }

    public class RigidbodyPause : MonoBehaviour
    {
        public bool pause = false;
    }

    public class VehicleViewConfig : MonoBehaviour
    {
        public Transform lookAtPoint;
        public Transform driverView;
        public float viewDistance = 10.0f;
        public float viewHeight = 3.5f;
        public float viewDamping = 6.0f;
        public float viewMinDistance = 3.8f;
        public float viewMinHeight = 0.0f;
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public class SmoothFollowSettings
        {
            public float distance;
            public float height;
            public float rotationDamping;
        }

        public class OrbitSettings
        {
            public float distance;
            public float minDistance;
            public float minVerticalAngle;
        }

        public Transform target;
        public Transform targetFixedPosition;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();
        public OrbitSettings orbitSettings = new OrbitSettings();

        /// <summary>
        /// Puts the camera on its target at once.
        /// </summary>
        public void ResetCamera()
        {
            transform.position = target.position;
        }
    }
}
