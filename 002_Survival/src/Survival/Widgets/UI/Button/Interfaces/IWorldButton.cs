/*
 * A contract for anything that reacts to a click through OnClick.
 */
namespace Survival.Widgets.UI.Button.Interfaces
{
    public interface IWorldButton
    {
        public void OnClick();
    }
}
