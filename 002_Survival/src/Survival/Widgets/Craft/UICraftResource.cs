/*
 * Shows one craft ingredient: its icon, an optional background, and a count label colored by
 * whether enough is held. Init stores the panel's Icon data and draws it through Set, so
 * RefreshIcon can later redraw from the same data. Pointer presses on the widget go to a single
 * callback set by Listen.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Containers.Controllers;
using Survival.Models;
using Survival.Scales.DataBase;
using Things.Models;
using UI;
using Zenject;
using Object = System.Object;

namespace Survival.Widgets.Craft
{
    public class UICraftResource : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Image _background;
        [SerializeField] private Text _label;

        public void Set(string sprite, string background, int require, int total)
        {
            var view = Resources.Load<SpriteView>(sprite);

            _icon.sprite = view.Sprite;
            _icon.SetNativeSize();

            // A null or empty background path hides the background image instead of loading a
            // sprite for it.
            if (!string.IsNullOrEmpty(background))
            {
                _background.gameObject.SetActive(true);

                view = Resources.Load<SpriteView>(background);

                _background.sprite = view.Sprite;
                _background.SetNativeSize();
            }
            else
            {
                _background.gameObject.SetActive(false);
            }

            // With require 3, a total of 5 gives a white "5/3", while a total of 2 gives a light
            // red "2" with no requirement shown.
            _label.color = total >= require ? Color.white : new Color(1f, 0.5f, 0.5f, 1f);

            _label.text = total >= require ? $"{total}/{require}" : $"{total}";
        }

        public void ShowEmpty()
        {
        }

        /// <summary>
        /// The resource it shows, as the craft info panel hands it.
        /// </summary>
        public Survival.Views.Panels.UICraftInfoPanel.Icon Data { get; private set; }

        public Image IconImage => _icon;

        private Action<Vector2> _onPress;

        public void Init(Survival.Views.Panels.UICraftInfoPanel.Icon data)
        {
            Data = data;
            Set(data.Sprite, data.Background, data.Require, data.Total);
        }

        /// <summary>
        /// Hands on the place a press comes down at, and zero when it is let go.
        /// </summary>
        public void Listen(Action<Vector2> onPress) => _onPress = onPress;

        /// <summary>
        /// A press passes Vector2.one and a release passes Vector2.zero, not the pointer position;
        /// Listen keeps only the latest callback.
        /// </summary>
        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) => _onPress?.Invoke(Vector2.one);

        public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData) => _onPress?.Invoke(Vector2.zero);

        /// <summary>
        /// Shows its resource again.
        /// </summary>
        public void RefreshIcon()
        {
            // Before Init has run, Data is null and nothing is redrawn.
            if (Data != null)
                Init(Data);
        }
    }
}
