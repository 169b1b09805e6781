namespace Survival.Map
{
    /// <summary>
    /// The social buttons that open the game's Telegram, VK and Google Play pages, each known by
    /// the token of its settings.
    /// </summary>
    public class TGSocialButton : SocialButton
    {
        public const string TOKEN = "tg";
    }

    public class VKSocialButton : SocialButton
    {
        public const string TOKEN = "vk";
    }

    public class GPSocialButton : SocialButton
    {
        public const string TOKEN = "gp";
    }
}
