namespace RALNEVAN.Generic
{
    /// <summary>
    /// A button in the menu's scene, selected once the menu has its click.
    /// </summary>
    public class Button3D : GenericButton
    {
        public bool selected = false;

        protected override void OnMouseUpAsButton()
        {
            base.OnMouseUpAsButton();
            selected = true;
        }

        /// <summary>
        /// The menu calls this on the previous choice when another is made.
        /// </summary>
        public void Deselect()
        {
            selected = false;
        }
    }
}
