/*
 * Plain data for one particle: active flag, position, velocity, spin, lifetime, scale and ID.
 */
using UnityEngine;

namespace Nordarex.SKYMASTER
{
  public class Vortex_PDM
  {
    public bool active;
    public UnityEngine.Vector3 position;
    public UnityEngine.Vector3 velocity;
    public int particle_ID;
    public float lifetime;
    public UnityEngine.Vector3 angular_velocity;
    public float scale;
  }
}
