using UnityEngine;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// The kit's own vehicle controller. Only the type of a seat's unused field here.
    /// </summary>
    public class GenericVehicleController : MonoBehaviour
    {
    }
}
