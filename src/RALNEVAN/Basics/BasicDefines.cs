namespace RALNEVAN.Basics
{
    public class BasicDefines
    {
        public const string VERSION = "1.0";
    }
}
