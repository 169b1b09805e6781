// Stand-in for the CrazyGames SDK's manager: the game never runs on that portal here, so none exists.
namespace Survival.Game.CrazySdk
{
    public class CrazyManager
    {
        public static bool IsCrazyExists => false;
    }
}
