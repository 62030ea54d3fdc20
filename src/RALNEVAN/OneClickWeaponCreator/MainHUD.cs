using UnityEngine;
using UnityEngine.UI;
using RALNEVAN.Generic;

namespace RALNEVAN.OneClickWeaponCreator
{
    /// <summary>
    /// The player's HUD: the wave background and a line for short messages.
    /// </summary>
    public class MainHUD : MonoBehaviour
    {
        public static MainHUD Singleton = null; // Singleton

        public GenericFadingImage WaveBG;
        public Text secondaryMessageText;
        private float secondaryMessageTime = 0.0f;

        void Awake()
        {
            Singleton = this;
        }

        /// <summary>
        /// Shows the message for that many seconds, then clears it.
        /// </summary>
        public void ShowSecondaryMessage(string message, float seconds)
        {
            secondaryMessageText.text = message;
            secondaryMessageTime = seconds;
        }

        void Update()
        {
            secondaryMessageTime -= Time.deltaTime;
            if (secondaryMessageTime <= 0.0f) secondaryMessageText.text = string.Empty;
        }
    }
}
