// Stand-in for Unity's Grid component (Unity engine): the layout of a tile grid; the project only looks it up as a
// component (a foundation under the player).
namespace UnityEngine
{
    public class Grid : Behaviour
    {
    }
}
