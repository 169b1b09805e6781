/*
 * Banner screens numbered from 1, so a default zero value matches none.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum BannerPlace
    {
        Loading = 1,
        Map,
        Settings,
        Death,
        QuitGame
    }
}
