/*
 * Contract for building colliders from a list of building values.
 */
using System.Collections.Generic;
using DefaultNamespace.Data;

namespace Survival.Helpers.ColliderBarriers
{
    public interface IColliderBarriers
    {
        void BuildColliders(List<NewBuildFullValue> buildings);
    }
}
