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
        /// <summary>
        /// A place to make an object at, around the present position.
        /// </summary>
        Vector3 GetPosition();
        /// <summary>
        /// How far the present position is from the starting one.
        /// </summary>
        Vector3 GetOffsetPosition();
    }
}
