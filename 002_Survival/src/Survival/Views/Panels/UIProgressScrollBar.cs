using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    /// <summary>
    /// The HUD's processes bar: one step a process slot, filled up to the processes running.
    /// </summary>
    public class UIProgressScrollBar : MonoBehaviour
    {
        [SerializeField] private Scrollbar _bar;

        public int Counter { get; private set; }

        public void IncCounter(int count)
        {
            Counter = count;
            _bar.size = count > 0 ? 1f : 0f;
        }
    }
}
