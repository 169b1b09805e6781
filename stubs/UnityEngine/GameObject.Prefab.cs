// Stand-in for UnityEngine.GameObject (Unity engine): switching a prefab asset off and on without
// messages, as Unity sends none to assets (the Zenject stand-in instantiates prefabs inactive).
namespace UnityEngine
{
    public partial class GameObject
    {
        internal void SetActiveQuietly(bool value) { _activeSelf = value; }
    }
}
