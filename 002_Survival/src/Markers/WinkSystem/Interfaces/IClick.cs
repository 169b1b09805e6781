/*
 * Contract for a clickable element; omitted always argument means false.
 */
namespace Markers.WinkSystem.Interfaces
{
    public interface IClick
    {
        void Click(bool always = false);
    }
}
