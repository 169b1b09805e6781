/*
 * Draws a station's map marker: a main icon plus sub icons, a row of field markers, an mm:ss timer
 * and fill icons whose shader fill shows progress. A StationProgress is reduced to the producing
 * cell's icon and the shortest countdown, which the timer and fill calls then display. ChangeGear
 * swaps between plain and fill icons one frame later through the TimeToActive coroutine. Init
 * resets the icons to the plain look, and SetMaterial only marks the marker broken.
 */
using DG.Tweening;
using Markers.WinkSystem.Data;
using Markers.WinkSystem.Interfaces;
using Markers.WinkSystem.StationProgress;
using Survival.Models;
using Survival.Services;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Material = UnityEngine.Material;

namespace Markers.WinkSystem.View
{
   public class StationMarker : AbstaractStationMarker
    {
        [SerializeField]
        protected FieldMarker[] _fields;
        [SerializeField, Space]
        protected Text _time;
        [SerializeField]
        protected Sprite _notFullBack;
        [SerializeField]
        protected Sprite _fullBack;
        [SerializeField]
        protected SpriteRenderer[] _icons;
        [SerializeField]
        protected GameObject _canvas;

        protected Action<StateMarker> _changeState;
        protected bool _isGear;

        public override void SetIcon(string iconName)
        {
            // Index 0 is the main icon; the sequence marker uses indexes 1 and 2 for the sub
            // icons.
            _icons[0].sprite = IconService.GetSprite(iconName);
        }

        public void SetColor(Color color)
        {
            _icons[0].color = color;
        }
        protected override void SetIconAlpha(float alphaIcon)
        {
            // Only the alpha changes; the current color channels are kept.
            _icons[0].color = new Color(_icons[0].color.r, _icons[0].color.g, _icons[0].color.b, alphaIcon);
        }

        public override void SetData(DataFromLongEntry data)
        {
            // Packs visible cells to the front: states [Removed, A, B] with two fields give field
            // 0 cell 1 and field 1 cell 2, and any fields left over are turned off.
            int index = 0;
            for(int i = 0; i < data.States.Length; i++)
            {
                if (index >= _fields.Length)
                    break;

                if (data.States[i] == States.Removed)
                    continue;

                _fields[index].SetData(data.CellsInstance[i], data.States[i]);
                index++;
            }
            for(; index < _fields.Length; index++)
                _fields[index].Off();
        }

        public override void SetData(long second, float progress)
        {
            // A negative value, which GetMinimusSeconds returns when nothing is producing, hides
            // the timer by scaling it to zero rather than disabling it.
            if (second < 0)
            {
                if (_time != null)
                    _time.rectTransform.localScale = Vector3.zero;
                return;
            }

            if (_time != null)
                _time.rectTransform.localScale = Vector3.one;


            if (_time != null)
            {
                TimeSpan span = TimeSpan.FromSeconds(second);
                // Only the minutes and seconds components are shown, so 3725 seconds reads 02:05.
                _time.text = $"{span.Minutes.ToString("00")}:{span.Seconds.ToString("00")}";
            }

            if (this != null && _icons != null && _fillIcons != null)
            {
                // The same progress goes to the _Fill shader property of every plain and fill
                // icon.
                for (int i = 0; i < _icons.Length; i++)
                    _icons[i].material.SetFloat("_Fill", progress);
                for (int i = 0; i < _fillIcons.Length; i++)
                    _fillIcons[i].material.SetFloat("_Fill", progress);
            }
        }

        public override bool SetData(StationProgress.StationProgress data)
        {
            // Takes the first non-empty producing cell; if there is none, _icon and the index keep
            // their earlier values.
            for(int i = 0; i < data.Cells.Length; i++)
            {
                if (data.Cells[i].IsEmpty == true)
                    continue;

                if(data.Cells[i].IsProduсe == true)
                {
                    _icon = data.Cells[i].Icon;
                    _indexFirstEmptyCell = i;
                    break;
                }
            }

            _masterTime = data.GetMinimusSeconds();

            // False tells the caller that no cell is producing.
            if (_masterTime < 0)
                return false;

            return true;
        }

        public override StateMarker GetState()
        {
            return State;
        }

        public override void ListenStateChange(Action<StateMarker> action)
        {
            _changeState = action;
        }

        protected void ChangeGear(bool on)
        {
            // The canvas is turned against the map's z rotation on every call, even when the gear
            // state does not change.
            _canvas.transform.localRotation = Quaternion.Euler(_canvas.transform.localRotation.x,
                _canvas.transform.localRotation.y,
                -MapController.MapRotateZ);

            // Only a change starts the coroutine, so repeated calls with the same value do not
            // restart the swap.
            if (_isGear == on)
                return;

            _isGear = on;            

            if (_isGear)
            {
                StartCoroutine(TimeToActive(true));
            }
            else
            {
                StartCoroutine(TimeToActive(false));
            }
        }

        protected override void Init()
        {
            _isGear = false;
            for (int i = 0; i < _icons.Length; i++)
                _icons[i].transform.localScale = Vector3.one;

            for (int i = 0; i < _fillIcons.Length; i++)
                _fillIcons[i].transform.localScale = Vector3.zero;
        }

        public override void SetMaterial(Material material)
        {
            // Only flags the station as broken.
            IsBroken = true;
        }

        protected override void Property()
        {
            // SetProperty comes from the base marker and is applied to each plain icon, not to the
            // fill icons.
            foreach (var icon in _icons)
                SetProperty(icon);
        }

        /// <summary>
        /// The icons that fill as the work goes on (shown while the gear turns), the producing
        /// cell's icon and index, the seconds until the first cell is done, the marker's state and
        /// whether its station is broken.
        /// </summary>
        [SerializeField]
        protected SpriteRenderer[] _fillIcons;

        protected string _icon;
        protected int _indexFirstEmptyCell;
        protected long _masterTime;

        public StateMarker State { get; protected set; }

        public bool IsBroken;

        /// <summary>
        /// From the next frame the fill icons show instead of the plain ones while on, and the
        /// other way round while off.
        /// </summary>
        protected System.Collections.IEnumerator TimeToActive(bool on)
        {
            yield return null;
            foreach (var icon in _icons)
                icon.transform.localScale = on ? Vector3.zero : Vector3.one;
            foreach (var icon in _fillIcons)
                icon.transform.localScale = on ? Vector3.one : Vector3.zero;
        }

        /// <summary>
        /// Shows the icon on the sub icon; false when there is none to show.
        /// </summary>
        protected bool SetSubIcons(SpriteRenderer render, string icon)
        {
            if (string.IsNullOrEmpty(icon))
                return false;
            render.sprite = IconService.GetSprite(icon);
            return true;
        }
    }
}
