// Stand-in for Unity's Cinemachine package (namespace Cinemachine): the game imports the namespace and calls
// nothing in it; the brain is a blank component.
namespace Cinemachine
{
    public class CinemachineBrain : UnityEngine.MonoBehaviour { }
}
