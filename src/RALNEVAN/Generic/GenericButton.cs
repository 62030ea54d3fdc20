using UnityEngine;
using RALNEVAN.RFPSMP2;

namespace RALNEVAN.Generic
{
    /// <summary>
    /// A menu button: a click hands it to the menu.
    /// </summary>
    public class GenericButton : MonoBehaviour
    {
        protected virtual void OnMouseUpAsButton()
        {
            MenuHandler.Singleton.HandleButton(this);
        }
    }
}
