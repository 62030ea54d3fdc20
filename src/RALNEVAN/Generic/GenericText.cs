using UnityEngine;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// Shows baseText on its TextMesh each frame.
    /// </summary>
    public class GenericText : MonoBehaviour
    {
        public TextMesh textMesh;
        public string baseText = string.Empty;

        void Awake()
        {
            textMesh = GetComponent<TextMesh>();
        }

        void Update()
        {
            textMesh.text = baseText;
        }
    }
}
