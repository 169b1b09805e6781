/*
 * One build rule: it tests a position for a construction and exposes alert text for when the test
 * fails.
 */
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview.Limits
{
    public interface IBuildLimit
    {
        public string AlertIfNotOk { get; }
        public bool IsOk(Vector3 position, NewConstructionsValue construction);
    }
}
