using UnityEngine;

namespace Survival.Views
{
    /// <summary>
    /// A building of the raft.
    /// </summary>
    public class RaftView : MonoBehaviour
    {
    }
}
