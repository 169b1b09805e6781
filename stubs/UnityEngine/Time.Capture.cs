// Stand-in for Unity's Time.captureDeltaTime (Unity engine): above zero, each frame advances by it
// instead of the fixed step.
namespace UnityEngine
{
    public static partial class Time
    {
        public static float captureDeltaTime { get; set; }
    }
}
