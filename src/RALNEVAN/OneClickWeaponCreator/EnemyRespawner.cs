using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
    /// <summary>
    /// Where enemies come from in survival waves.
    /// </summary>
    public class EnemyRespawner : MonoBehaviour
    {
        public bool allowRespawn = true;
        // First and last wave index in which it spawns.
        public Vector2 waveIndexRange;
    }
}
