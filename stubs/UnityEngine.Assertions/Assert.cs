// Stand-in for UnityEngine.Assertions (Unity engine): the game imports the namespace and calls nothing in it.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
