// Stand-in for UnityEngine.UI.ScrollRect (Unity UI): the axis flags, both on as in Unity.
namespace UnityEngine.UI
{
    public partial class ScrollRect
    {
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
    }
}
