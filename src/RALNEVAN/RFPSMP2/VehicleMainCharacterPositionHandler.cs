/*
 * Collects the seat triggers of one vehicle, kept sorted by index, and returns where a character
 * can be placed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// RFPSMP2 configurations

namespace RALNEVAN.RFPSMP2
{
    public class VehicleMainCharacterPositionHandler : MonoBehaviour
    {
        private List<VehicleMainCharacterPosition> VehicleMainCharacterPositionList = new List<VehicleMainCharacterPosition>();

        public void AddVehicleMainCharacterPosition(VehicleMainCharacterPosition v)
        {
             VehicleMainCharacterPositionList.Add(v);
             // LINQ OrderBy is stable, so seats with an equal index keep their registration order.
             VehicleMainCharacterPositionList = VehicleMainCharacterPositionList.OrderBy(x => x.index).ToList();
        }

        public Vector3 GetAvailablePosition()
        {
            for (int i = 0; i < VehicleMainCharacterPositionList.Count; ++i)
            {
                if (VehicleMainCharacterPositionList[i].Available)
                {
                    return VehicleMainCharacterPositionList[i].transform.position;
                }
            }

            // With no available seat, the result is 4 units to the handler's right: at (10,0,0)
            // with no rotation, it gives (14,0,0).
            return transform.position + 4f * transform.right;
        }
        
        void Update()
        {}
    }
}
