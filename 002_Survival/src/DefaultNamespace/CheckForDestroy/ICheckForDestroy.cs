/*
 * Yes-or-no rule that takes build data, construction data and the building's GameObject.
 */
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.CheckForDestroy
{
    public interface ICheckForDestroy
    {
        bool IsCan(NewBuildValue value, NewConstructionsValue construction, GameObject building);
    }
}
