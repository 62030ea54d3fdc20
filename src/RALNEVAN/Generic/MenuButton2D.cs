using UnityEngine;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// An overlay button (Back, Continue) that the menu fades in and out.
    /// </summary>
    public class MenuButton2D : GenericButton
    {
        // Fading per second: half a second from hidden to shown.
        private const float FADING_SPEED = 2.0f;

        // 0 hidden, 1 shown
        public float fading = 0.0f;

        public void SetFadingByExternal(bool show)
        {
            fading = Mathf.Clamp01(fading + (show ? FADING_SPEED : -FADING_SPEED) * Time.deltaTime);
        }
    }
}
