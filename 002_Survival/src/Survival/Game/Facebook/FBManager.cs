// Stand-in for the Facebook SDK wrapper (FBManager): no sign-in and no consent is ever given here.
namespace Survival.Game.Facebook
{
    public static class FBManager
    {
        public static bool ConsentStatus() => false;
    }
}
