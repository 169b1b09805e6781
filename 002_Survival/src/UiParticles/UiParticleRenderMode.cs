/*
 * Two particle render modes: plain billboards and stretched ones.
 */
using UnityEngine;

namespace UiParticles
{
    public enum UiParticleRenderMode
    {
        Billboard,
        StreachedBillboard,
    }
}
