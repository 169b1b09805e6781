using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The flying raft's burner: turned on, it lifts the raft (the flight FlyManager drives).
    /// </summary>
    public class Burner : MonoBehaviour
    {
        public void TurnOn()
        {
            FlyManager.IsFly = true;
        }
    }
}
