/*
 * Decides whether a floor piece may be destroyed: while more than one foundation is recorded,
 * removal is allowed outright; otherwise the free-objects checker decides for this piece and
 * construction.
 */
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.CheckForDestroy
{
    public class CheckFloorForDestroy : ICheckForDestroy
    {
        private readonly NewBuildData _data;
        private readonly NewBuildSettings _settings;
        private readonly FreeObjectsChecker _freeObjectsChecker;

        public bool IsCan(NewBuildValue value, NewConstructionsValue construction, GameObject building)
        {
            if (IsFoundationMoreThanOne(_data.Type(NewConstructionTypes.Foundation))) return true;

            return _freeObjectsChecker.CanBeDeleted(value, construction);
        }

        private bool IsFoundationMoreThanOne(System.Collections.Generic.List<NewBuildValue> list)
        {
            // Entries are filtered by Type a second time, so only true foundations count; with
            // zero or one, this is false.
            return list.FindAll(x => x.Type == (int)NewConstructionTypes.Foundation).Count > 1;
        }
    }
}
