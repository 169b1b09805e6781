using System;

namespace Save
{
    /// <summary>
    /// The save game's broadcasts: the time scale after loading, a drag cancelled, the selection cleared.
    /// </summary>
    public static class LocalTimeScaleSignal
    {
        public static event Action<int> OnBroadcast;

        public static void Broadcast(int scale) => OnBroadcast?.Invoke(scale);
    }

    public static class DragCancelSignal
    {
        public static event Action<bool> OnBroadcast;

        public static void Broadcast(bool value) => OnBroadcast?.Invoke(value);
    }

    public static class ItemsSelectedSignal
    {
        public static event Action<bool> OnBroadcast;

        public static void Broadcast(bool value) => OnBroadcast?.Invoke(value);
    }
}
