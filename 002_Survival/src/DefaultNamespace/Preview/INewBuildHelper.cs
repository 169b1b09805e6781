/*
 * Build placement helper that is set up with a preview trigger, snaps hit points to the grid for a
 * construction, and checks a position and size.
 */
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public interface INewBuildHelper
    {
        public void Init(PreviewTrigger trigger);
        public Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction);
        public bool CheckPlace(Vector3 position, Vector3 size);
    }
}
