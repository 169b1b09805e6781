namespace DefaultNamespace.CheckForDestroy
{
    /// <summary>
    /// Destroy check for ladder pieces, using the saved build data and the free-object checker.
    /// </summary>
    public class CheckLadderForDestroy : ICheckForDestroy
    {
        private readonly Data.NewBuildData _data;
        private readonly NewBuildSettings _settings;
        private readonly FreeObjectsChecker _freeObjectsChecker;

        public bool IsCan(Data.NewBuildValue value, global::NewBuild.GameDesignerData.NewConstructionsValue construction, UnityEngine.GameObject building)
        {
            // Nothing rests on the step above, or the piece is free to remove.
            return _data.IsEmpty(value.Position + _settings.Grid * UnityEngine.Vector3.up) || _freeObjectsChecker.CanBeDeleted(value, construction);
        }
    }
}
