/*
 * Allows destroying any building whose Uid is not in the settings' no-destroy list; a null list
 * forbids nothing.
 */
namespace DefaultNamespace.CheckForDestroy
{
    public class CheckOrdinaryForDestroy : ICheckForDestroy
    {
        private readonly NewBuildSettings _settings;

        public bool IsCan(Data.NewBuildValue value, global::NewBuild.GameDesignerData.NewConstructionsValue construction, UnityEngine.GameObject building)
        {
            return _settings.NoDestroyBuilding == null || System.Array.IndexOf(_settings.NoDestroyBuilding, value.Uid) < 0;
        }
    }
}
