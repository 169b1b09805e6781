using System.Linq;
using System.Reflection;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using UnityEngine;

namespace DefaultNamespace.Survival.AdditionalPanel
{
    /// <summary>
    /// A panel run by a manager that holds its view (an AbstractPanel field): Attach puts the view
    /// under the window, Detach and Unlisten take it off and stop it listening.
    /// </summary>
    public abstract class AbstractPanelManager : IPanel
    {
        private bool _attached;

        public abstract string Uid { get; }

        public abstract void Listen();

        public virtual void Attach(Transform parent)
        {
            View?.Attach(parent);
            _attached = true;
        }

        public virtual void Detach()
        {
            View?.Detach();
            _attached = false;
        }

        public virtual void Unlisten()
        {
            View?.Unlisten();
        }

        /// <summary>
        /// Closes the panel when it is open; a closed panel is left as it is.
        /// </summary>
        protected void TryClose()
        {
            if (_attached)
                Detach();
        }

        /// <summary>
        /// The view the manager holds, found among its fields as the window manager finds its panels.
        /// </summary>
        private AbstractPanel View
        {
            get
            {
                for (var type = GetType(); type != null && type != typeof(AbstractPanelManager); type = type.BaseType)
                {
                    var view = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .Where(f => typeof(AbstractPanel).IsAssignableFrom(f.FieldType))
                        .Select(f => f.GetValue(this) as AbstractPanel)
                        .FirstOrDefault(v => v != null);
                    if (view != null)
                        return view;
                }
                return null;
            }
        }
    }
}
