namespace UI
{
    /// <summary>
    /// The input layer the UI listens on: whether the back (cancel) input closes what is open. A card that
    /// opens takes the layer that can cancel; closing it gives back the one that can't.
    /// </summary>
    public static class ReInputOptimizer
    {
        public interface IUIInputLayerHandle
        {
            bool CanCancel { get; }
        }

        private class Layer : IUIInputLayerHandle
        {
            public bool CanCancel { get; set; }
        }

        public static readonly IUIInputLayerHandle canCancel = new Layer { CanCancel = true };

        public static readonly IUIInputLayerHandle disableCancel = new Layer { CanCancel = false };

        /// <summary>
        /// The layer the UI is on now.
        /// </summary>
        public static IUIInputLayerHandle Current { get; set; } = disableCancel;
    }
}
