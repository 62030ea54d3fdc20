using UnityEngine;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// A full-screen image that fades in and out, such as the HUD's wave background.
    /// </summary>
    public class GenericFadingImage : MonoBehaviour
    {
        // Fading per second: one second from hidden to shown.
        private const float FADING_SPEED = 1.0f;

        // 0 hidden, 1 shown
        public float fading = 0.0f;

        public void IncrementFading()
        {
            fading = Mathf.Clamp01(fading + FADING_SPEED * Time.deltaTime);
        }

        public void DecrementFading()
        {
            fading = Mathf.Clamp01(fading - FADING_SPEED * Time.deltaTime);
        }
    }
}
