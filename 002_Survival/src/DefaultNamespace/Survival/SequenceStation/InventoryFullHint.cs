using System;
using DG.Tweening;
using InteractableInterface.StandartView;
using UnityEngine;

namespace DefaultNamespace.Survival.SequenceStation
{
    /// <summary>
    /// The hint a full inventory shows over a take button: it shows, and once shown tells OnEndShow;
    /// its interactable is what the take points at meanwhile.
    /// </summary>
    public class InventoryFullHint : MonoBehaviour
    {
        [SerializeField] private InteractableComponent _interactable;
        [SerializeField] private float _showTime = 0.3f;

        public Action OnEndShow;

        public InteractableComponent Interactable => _interactable;

        public void AnimatedShow(int index)
        {
            gameObject.SetActive(true);
            DOVirtual.DelayedCall(_showTime, () => OnEndShow?.Invoke());
        }
    }
}
