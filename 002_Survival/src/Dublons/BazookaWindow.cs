using Acme.Gui.Abstractions;

namespace Dublons
{
    /// <summary>
    /// The bazooka window's view; minimizing hides it until it is brought back.
    /// </summary>
    public class BazookaWindow : AbstractWindowPrefab
    {
        public bool Visible => gameObject.activeSelf;

        public void MinimizeWindow() => gameObject.SetActive(false);

        public void UnminimizeWindow() => gameObject.SetActive(true);
    }
}
