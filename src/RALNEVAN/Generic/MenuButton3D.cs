namespace RALNEVAN.Generic
{
    /// <summary>
    /// The menu's 3-D choices: scene, detail level and difficulty.
    /// </summary>
    public class MenuButton3D : Button3D
    {
    }
}
