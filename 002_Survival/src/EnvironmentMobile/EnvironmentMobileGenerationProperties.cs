/*
 * A spot passes only if a downward raycast within the configured maximum distance hits layer 7
 * (mask 1 << 7) and the point lies within 0.1 of the NavMesh.
 */
using Setting.Models;
using UnityEngine;

namespace EnvironmentMobile
{
    public class EnvironmentMobileGenerationProperties: IGenerationProperties
    {
        private readonly GameSettings _settings;

        public bool GenerationAviailable(Vector3 position, out RaycastHit hit)
        {
            bool angleAviailable = Physics.Raycast(position, Vector3.down, out var groundHit, _settings.Get<EnvironmentMobileData>().MaxRayDistance, 1 << 7);
            bool navMeshAviailable = RayDetector.IsPointOnNavMesh(position, 0.1f);

            // The raycast hit is returned even when the spot fails, so callers must check the
            // result before using it.
            hit = groundHit;
            
            return angleAviailable && navMeshAviailable;
        }
    }
}
