/*
 * Names the two layouts a hint view's Show call can take.
 */
namespace Survival.Views.HintStatus.Types
{
    public enum HintViewType
    {
        Base,
        CenterWithButton
    }
}
