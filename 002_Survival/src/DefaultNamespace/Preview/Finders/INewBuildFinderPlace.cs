/*
 * Finds a spot for a construction, returning success and the found position.
 */
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview.Finders
{
    public interface INewBuildFinderPlace
    {
        public bool Find(NewConstructionsValue construction, out Vector3 seePos);
    }
}
