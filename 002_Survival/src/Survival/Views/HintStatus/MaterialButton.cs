using UnityEngine;

namespace Survival.Views.HintStatus
{
    /// <summary>
    /// Marks a hint that a press closes.
    /// </summary>
    public class MaterialButton : MonoBehaviour
    {
    }
}
