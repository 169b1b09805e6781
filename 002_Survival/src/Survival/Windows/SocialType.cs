/*
 * Names three social targets: a common one, Instagram and Telegram.
 */
namespace Survival.Windows
{
    public enum SocialType
    {
        CommonSocial,
        Instagram,
        Telegram
    }
}
