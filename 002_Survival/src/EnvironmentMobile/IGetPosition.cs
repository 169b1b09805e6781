using UnityEngine;

namespace EnvironmentMobile
{
    /// <summary>
    /// Two separate reads: the starting position and the present one.
    /// </summary>
    public interface IGetPosition
    {
        Vector3 GetStartPosition();
        Vector3 GetCurrentPosition();
    }
}
