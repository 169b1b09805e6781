using Acme.Gui.Abstractions;

namespace Dublons
{
    /// <summary>
    /// The bazooka window: a spend of dublons confirmed while it shows minimizes it for the time of
    /// the dialog.
    /// </summary>
    public class BazookaWindowManager : AbstractWindowManager
    {
        private readonly BazookaWindow _view;

        public BazookaWindow BazookaWindow => _view;
    }
}
