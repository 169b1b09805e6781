// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): the game imports the
// namespace and calls nothing in it; the base effect is a blank component.
namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : UnityEngine.MonoBehaviour { }
}
