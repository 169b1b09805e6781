using Acme.Gui.Interfaces;

namespace Acme.Gui.Abstractions
{
    /// <summary>
    /// A window view that hosts panels: Attach puts a panel under it, Detach takes it off.
    /// </summary>
    public abstract class AbstractPanelWindowPrefab : AbstractWindowPrefab
    {
        public virtual void Attach(IPanel panel)
        {
            panel.Attach(transform);
        }

        public virtual void Detach(IPanel panel)
        {
            panel.Detach();
        }
    }
}
