// Stand-in for UnityEngine.Profiling (Unity engine): the game imports the namespace and calls nothing in it.
namespace UnityEngine.Profiling
{
    public static class Profiler { }
}
