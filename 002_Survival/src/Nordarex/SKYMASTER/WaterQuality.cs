/*
 * Three quality levels, Low, Medium and High, with values 0 to 2.
 */
using UnityEngine;

namespace Nordarex.SKYMASTER
{
  public enum WaterQuality
  {
    Low,
    Medium,
    High,
  }
}
