/*
 * Speed-up button on the map: Listen shows it with a number label, Deactivate hides it, and a
 * click runs the base button's handling before raising OnClickWhenClick for subscribers such as
 * PathsViewer.
 */
namespace Survival.GlobalMap.MapView.Other {
    using Survival.GlobalMap.Data;
    using Survival.GlobalMap.Pathway.Data;
    using Survival.Widgets.UI.Button;
    using UnityEngine;
    using UnityEngine.UI;
    using Zenject;

    public class MapSpeedUp : UICanvasButton {
        [SerializeField] private Text _value;

        [Inject] private UpdatePath _updatePath;
        [Inject] private EnergyData _energyData;

        /// <summary>
        /// Activates the object before setting the label, so a hidden button reappears with the new
        /// value.
        /// </summary>
        public void Listen(int value) {
            gameObject.SetActive(true);
            SetValue(value);
        }

        public void Deactivate() {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        public event System.Action OnClickWhenClick;

        protected override void Click() {
            base.Click();
            OnClickWhenClick?.Invoke();
        }

        private void SetValue(int value) {
            _value.text = value.ToString();
        }

        private void ChangePath(PathOwner owner, Vector3 point, long toFinish) {
        }
    }
}
