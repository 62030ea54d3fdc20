// Placeholder for the road-building kit: LoadLevel.cs imports this namespace and calls nothing in it.
namespace EasyRoads3Dv3
{
    internal class NamespacePlaceholder
    {
    }
}
