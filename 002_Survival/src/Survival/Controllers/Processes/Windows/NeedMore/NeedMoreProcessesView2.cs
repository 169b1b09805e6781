using UnityEngine;

namespace Survival.Controllers.Processes.Windows.NeedMore
{
    /// <summary>
    /// The view of the window that offers more processes.
    /// </summary>
    public class NeedMoreProcessesView2 : MonoBehaviour
    {
    }
}
