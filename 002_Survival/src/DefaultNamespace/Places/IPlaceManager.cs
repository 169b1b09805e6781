/*
 * Provides the next place as a string identifier.
 */
namespace DefaultNamespace.Places
{
    public interface IPlaceManager
    {
        public string GetNextPlace();
    }
}
