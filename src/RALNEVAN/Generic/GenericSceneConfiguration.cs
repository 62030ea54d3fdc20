namespace RALNEVAN.Generic
{
    /// <summary>
    /// The choices the main menu makes for the scenes it loads. The defaults match the menu's
    /// first selections: MenuButton_DetailLevel_2 and MenuButton_DifficultyMedium.
    /// </summary>
    public class GenericSceneConfiguration
    {
        public enum Difficulty
        {
            easy,
            medium,
            hard
        }

        public static int DEFAULT_DETAIL_LEVEL = 2;
        public static Difficulty DIFFICULTY_MODE = Difficulty.medium;
    }
}
