using DG.Tweening;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Grows a description card out of what it describes: the card stands at its target and scales up.
    /// </summary>
    public class DescriptionGrower : MonoBehaviour
    {
        [SerializeField] private float _duration = 0.2f;

        public RectTransform Target { get; private set; }

        public void SetTarget(RectTransform target, RectTransform card)
        {
            Target = target;
            card.position = target.position;
            card.DOKill();
            card.localScale = Vector3.zero;
            card.DOScale(Vector3.one, _duration);
        }
    }
}
