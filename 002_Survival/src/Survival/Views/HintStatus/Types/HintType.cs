/*
 * Names the kinds of hint: status, item, place, video and dublons.
 */
namespace Survival.Views.HintStatus.Types
{
    public enum HintType
    {
        Status,
        Item,
        Place,
        Video,
        Dublons
    }
}
