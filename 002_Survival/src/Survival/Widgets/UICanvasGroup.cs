using DG.Tweening;
using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// Fades its object's canvas group.
    /// </summary>
    public class UICanvasGroup : MonoBehaviour
    {
        public void Fade(float alpha, float duration) => (GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>()).DOFade(alpha, duration);
    }
}
