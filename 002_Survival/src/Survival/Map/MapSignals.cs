using Survival.Signals;

namespace Survival.Map
{
    /// <summary>
    /// The signals of the map screen.
    /// </summary>
    public static class MapSignals
    {
        /// <summary>
        /// Zooms the map in on a location.
        /// </summary>
        public class ZoomIn : Signal<ILocation>
        {
        }

        /// <summary>
        /// Zooms the map back out.
        /// </summary>
        public class ZoomOut : Signal
        {
            /// <summary>
            /// How the zoom-out button shows now: with its red point while zoomed in, off on the map.
            /// </summary>
            public ZoomType Type { get; private set; }

            public void Send(ZoomType type) => Type = type;
        }

        /// <summary>
        /// A tap on the map hit no marker.
        /// </summary>
        public class Misclick : Signal
        {
            public void Dispatch(UnityEngine.GameObject lake) => Dispatch();
        }

        /// <summary>
        /// Turns the map camera to the marker with this uid.
        /// </summary>
        public class LookAt : Signal<string>
        {
        }
    }
}
