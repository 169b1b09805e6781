using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// Shows on the map when the resources of islands come back.
    /// </summary>
    public class DestroyTimesView : MonoBehaviour
    {
        /// <summary>
        /// The island's timer shown now, if any.
        /// </summary>
        public DestroyTimeView CurrentView { get; set; }
    }

    /// <summary>
    /// One island's timer until its resources come back.
    /// </summary>
    public class DestroyTimeView : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Text _time;

        /// <summary>
        /// The moment (Unix seconds) the resources come back.
        /// </summary>
        public long RestoreTime;

        /// <summary>
        /// Shows the time left, in whole minutes and seconds.
        /// </summary>
        public void UpdateData()
        {
            var left = System.Math.Max(0, RestoreTime - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            _time.text = $"{left / 60}:{left % 60:00}";
        }
    }
}
