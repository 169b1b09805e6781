/*
 * Tells whether generation may happen at a position, and outputs the RaycastHit it found.
 */
using UnityEngine;

namespace EnvironmentMobile
{
    public interface IGenerationProperties
    {
        bool GenerationAviailable(Vector3 position, out RaycastHit hit);
    }
}
