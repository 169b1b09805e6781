using UnityEngine;

namespace Survival.Widgets.UI.Cells_Controllers
{
    /// <summary>
    /// Sits on a cell's animator: turns the animator on before a state is set, so the change plays.
    /// </summary>
    public class UIAnimationListener : MonoBehaviour
    {
        public void PlayOn() => GetComponent<Animator>().enabled = true;
    }
}
