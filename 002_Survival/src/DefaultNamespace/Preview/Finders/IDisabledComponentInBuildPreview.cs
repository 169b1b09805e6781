/*
 * A component that can be switched off while a build preview shows.
 */
namespace DefaultNamespace.Preview.Finders
{
    public interface IDisabledComponentInBuildPreview
    {
        public void Disable();
    }
}
