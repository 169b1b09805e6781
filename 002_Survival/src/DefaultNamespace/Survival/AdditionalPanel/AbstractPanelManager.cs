using Acme.Gui.Interfaces;
using UnityEngine;

namespace DefaultNamespace.Survival.AdditionalPanel
{
    /// <summary>
    /// Base of the extra HUD and shop panels: each names its panel and listens to its own view;
    /// the place it is attached to is kept here.
    /// </summary>
    public abstract class AbstractPanelManager : IPanel
    {
        protected Transform _parent;

        public abstract string Uid { get; }

        public virtual void Attach(Transform parent)
        {
            _parent = parent;
        }

        public virtual void Detach()
        {
            _parent = null;
        }

        public abstract void Listen();

        public virtual void Unlisten()
        {
        }
    }
}
