using UnityEngine;

namespace Survival.Views
{
    /// <summary>
    /// The popup telling the raft was destroyed.
    /// </summary>
    public class UIRaftDead : MonoBehaviour
    {
        public void PopUp() => gameObject.SetActive(true);
    }
}
