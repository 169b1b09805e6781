/*
 * Marks a UI spot as one step of a pointing-finger hint: the uid groups the steps of one hint, and
 * the order number says which step this is. While enabled, the component is listed in the static
 * keeper that the finger view queries by uid, so only active objects can be pointed at.
 */
using System.Collections.Generic;
using Panels.Models.Tools;
using UnityEngine;

namespace InteractableInterface.FlyingFinger {
    /// <summary>
    /// Компонент показа подсказок
    /// </summary>
    public class FlyingFingerComponent : MonoBehaviour {
        [SerializeField] private string _uid;
        [SerializeField] private int _orderNumber;
        [Description("Количество времени, через которое добавится элемент на экран(Доступно только в первичном показе обучения)")]
        public float MoveToThisTime;

        public string Uid {
            get => _uid;
        }

        public int OrderNumber {
            get => _orderNumber;
        }

        /// <summary>
        /// Leaves the delay at zero.
        /// </summary>
        public void Set(string uid, int orderNumber) {
            Set(uid, orderNumber, 0);
        }
        
        public void Set(string uid, int orderNumber, float time) {
            _uid = uid;
            _orderNumber = orderNumber;
            MoveToThisTime = time;
        }

        private void OnEnable() {
            FlyingFingerComponentKeeper.Add(this);
        }

        /// <summary>
        /// OnDisable and OnDestroy both remove the component; removing an entry that is already
        /// gone leaves the list unchanged, so the second call does nothing.
        /// </summary>
        private void OnDisable() {
            FlyingFingerComponentKeeper.Remove(this);
        }
        
        private void OnDestroy() {
            FlyingFingerComponentKeeper.Remove(this);
        }

        /// <summary>
        /// Two components count as equal when both uid and order number match, whatever their
        /// objects or delays.
        /// </summary>
        public bool IsEqual(FlyingFingerComponent another) {
            if (this._uid != another._uid || this._orderNumber != another._orderNumber)
                return false;

            return true;
        }
    }
}
