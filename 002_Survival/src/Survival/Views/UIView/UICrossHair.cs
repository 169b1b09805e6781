using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    /// <summary>
    /// The HUD's crosshair: a figure filled as the player looks at something, and a mark when it is done.
    /// </summary>
    public class UICrossHair : MonoBehaviour
    {
        [SerializeField] private Image _figure;
        [SerializeField] private GameObject _complete;

        public void SetProgress(float progress)
        {
            gameObject.SetActive(true);
            _figure.fillAmount = progress;
        }

        public void ResetFigure() => _figure.fillAmount = 0f;

        public void CompleteImage(bool complete) => _complete.SetActive(complete);

        public void HideView() => gameObject.SetActive(false);
    }
}
