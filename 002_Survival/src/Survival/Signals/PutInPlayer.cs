namespace Survival.Signals
{
    /// <summary>
    /// Puts a count of the item with this uid into the player's inventory.
    /// </summary>
    public class PutInPlayer : Signal<string, int>
    {
        /// <summary>
        /// The uid of the player's inventory the items go into.
        /// </summary>
        public string inventoryUid = "inventory";

        private System.Action<string, int> _onPut;

        /// <summary>
        /// Hears each put, whatever it puts, until Unlisten().
        /// </summary>
        public void Listen(System.Action listener)
        {
            Unlisten();
            _onPut = (uid, count) => listener();
            base.Listen(_onPut);
        }

        public void Unlisten()
        {
            if (_onPut != null)
                base.Unlisten(_onPut);
            _onPut = null;
        }
    }
}
