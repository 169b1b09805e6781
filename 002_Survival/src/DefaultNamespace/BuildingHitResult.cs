/*
 * Possible outcomes of hitting a building, from a plain hit to a refusal.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum BuildingHitResult
    {
        Hit,
        Destroy,
        Forbidden,
        NotAllowed
    }
}
