// Stand-in for UnityEngine.UI.ScrollRect (Unity UI): the vertical axis flag, on as in Unity.
namespace UnityEngine.UI
{
    public partial class ScrollRect
    {
        public bool vertical { get; set; } = true;
    }
}
