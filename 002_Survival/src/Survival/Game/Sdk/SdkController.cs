// Stand-in for the publisher SDK's controller (SdkController) and the constants its server sends
// (ExternalConstants): no server is asked, so every flag keeps its default (off).
namespace Survival.Game.Sdk
{
    public class SdkController
    {
        public static SdkController Instance { get; } = new SdkController();

        public ExternalConstants ServerConfig { get; } = new ExternalConstants();
    }

    public class ExternalConstants
    {
        public bool ShowFacebookPause;
        public bool ShowDiscordPause;
        public bool ShowInstagramPause;
    }
}
