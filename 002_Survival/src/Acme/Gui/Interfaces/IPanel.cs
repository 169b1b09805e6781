using UnityEngine;

namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// A panel a window hosts: attached under the window's view while the window shows, listening
    /// while attached.
    /// </summary>
    public interface IPanel
    {
        string Uid { get; }

        void Attach(Transform parent);

        void Detach();

        void Listen();

        void Unlisten();
    }
}
