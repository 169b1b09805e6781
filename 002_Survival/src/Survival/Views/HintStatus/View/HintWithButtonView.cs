/*
 * Adds no behavior to HintStatusView and is only a separate component type.
 */
namespace Survival.Views.HintStatus.View
{
    public class HintWithButtonView : HintStatusView
    {
    }
}
