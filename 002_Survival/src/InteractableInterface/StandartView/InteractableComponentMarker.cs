/*
 * Acts as a clickable interactable for a Marker. It keeps a uid taken from the marker or set
 * directly, and passes each pointer click to one registered press callback. A click fires the
 * callback only after both Listen and SetComponentUid(Marker) have run. Select and Deselect keep
 * IsSelected and the public IsSelect field in step. OnEnable halves the object's scale unless
 * IsAlwaysSelect is set, and OnDisable undoes it through a shared flag.
 */
using System;
using InteractableInterface.Interfaces;
using InteractableInterface.Models;
using Markers.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace InteractableInterface.StandartView
{
    public class InteractableComponentMarker : MonoBehaviour, IInteractableComponent, IPointerClickHandler
    {
        [SerializeField]
        private string _uid;

        [SerializeField]
        private GameObject _viewSquare;

        [SerializeField]
        private GameObject _viewCircle;

        [SerializeField]
        private InteractableText _textPush;

        [HideInInspector]
        public bool IsAlwaysSelect;

        [HideInInspector]
        public bool IsSelect;

        [HideInInspector]
        public string Txt;

        [HideInInspector]
        public bool TextUp;

        private Marker _marker;

        [HideInInspector]
        public InteractableViewType InteractableType = InteractableViewType.None;

        private Action<string, string> _onPress;

        /// <summary>
        /// Records that OnEnable halved the scale, so OnDisable doubles it back only after a real
        /// shrink; without it, a marker enabled with IsAlwaysSelect would grow to twice its size on
        /// disable.
        /// </summary>
        private bool _shrunkOnEnable;

        public string ComponentUid => _uid;

        public string Path { get; set; }

        public bool IsCustomizedSelect => false;

        public InteractableViewType Type => InteractableType;

        public InteractableHandForcedDirection ForcedDirection => InteractableHandForcedDirection.None;

        public bool ParentUp { get; } = false;

        // не работает с метками, так как при добавлении камеру нельзя обновлять, по причине постоянного появлении новых меток
        public bool WithShadow
        {
            get => false;
            set { }
        }

        public bool IsSelected { get; set; }

        public bool IsTextUp { get; }

        public void Listen(Action<string, string> onPress)
        {
            _onPress = onPress;
        }

        public void Unlisten()
        {
            _onPress = null;
        }

        public void Select()
        {
            IsSelected = IsSelect = true;
        }

        public void Deselect()
        {
            IsSelected = IsSelect = false;
        }

        /// <summary>
        /// Scales uniformly from the current x scale: small halves it, otherwise it doubles, so 1
        /// shrinks to 0.5 and then grows back to 1. A non-uniform scale collapses to its x value.
        /// </summary>
        public void ChangeSize(bool small)
        {
            gameObject.transform.localScale = small 
                ? Vector3.one * gameObject.transform.localScale.x * 0.5f 
                : Vector3.one * gameObject.transform.localScale.x * 2;
        }

        public void SetComponentUid(string uid)
        {
            _uid = uid;
        }

        /// <summary>
        /// Only this overload stores the marker, which OnPointerClick needs before it forwards any
        /// click; the string overload sets the uid alone.
        /// </summary>
        public void SetComponentUid(Marker marker)
        {
            _marker = marker;
            _uid = marker.Uid;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_onPress != null && _marker != null)
            {
                if ((int)_marker.MarkerType == 1)
                {
                    eventData.position = new Vector2(eventData.position.x,
                        eventData.position.y + 100);
                }
                _onPress(ComponentUid, null);
            }
        }

        private void OnEnable()
        {
            _textPush.AlwaysUp = IsTextUp;
            
            // An empty Txt becomes a single space; a null Txt goes through the else branch
            // unchanged.
            if (Txt == "")
            {
                _textPush.Text = " ";
            }
            else
            {
                _textPush.Text = Txt;
            }

            if (!IsAlwaysSelect)
            {
                ChangeSize(true);
                _shrunkOnEnable = true;
            }
        }

        private void OnDisable()
        {
            if (_shrunkOnEnable)
            {
                ChangeSize(false);
                _shrunkOnEnable = false;
            }
        }
    }
}
