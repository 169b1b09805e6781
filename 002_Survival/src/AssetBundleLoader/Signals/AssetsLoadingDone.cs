using Survival.Signals;

namespace AssetBundleLoader.Signals
{
    /// <summary>
    /// The downloaded bundles' assets have all been loaded.
    /// </summary>
    public class AssetsLoadingDone : Signal
    {
        private bool _done;

        public AssetsLoadingDone()
        {
            Listen(() => _done = true);
        }

        /// <summary>
        /// Runs the listener at once when the assets are loaded already, otherwise on the next fire.
        /// </summary>
        public void IfEvent(System.Action listener)
        {
            if (_done)
                listener();
            else
                Listen(listener);
        }
    }
}
