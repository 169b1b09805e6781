using Markers.Models;

namespace Survival.Ai.Components
{
    /// <summary>
    /// The marker of one enemy, hidden when the enemy goes.
    /// </summary>
    public class EnemyMarker : IEnemyMarker
    {
        public Marker Marker { get; private set; }

        public void Initialize(string uid, string icon, int level = 0, string name = "")
        {
            Marker = new Marker { Uid = "enemy" + uid, Icon = icon };
        }

        public void DestroyMarker()
        {
            if (Marker != null)
                Marker.Hide = true;
        }
    }
}
