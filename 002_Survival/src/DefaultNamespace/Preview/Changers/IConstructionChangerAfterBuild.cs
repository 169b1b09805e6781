/*
 * Changes a construction after building, through separate Change and Apply calls.
 */
namespace DefaultNamespace.Preview.Changers
{
    public interface IConstructionChangerAfterBuild
    {
        public void Change();
        public void Apply();
    }
}
