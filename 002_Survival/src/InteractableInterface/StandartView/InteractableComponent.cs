using System;
using InteractableInterface.Interfaces;
using InteractableInterface.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace InteractableInterface.StandartView
{
    [RequireComponent(typeof(RectTransform))]
    public class InteractableComponent : MonoBehaviour, IInteractableComponent, IPointerClickHandler
    {
        [SerializeField] private string _uid;
        [SerializeField] private bool _isCustomizedHighlited;
        [SerializeField] private InteractableViewType _type;
        [SerializeField] private InteractableHandForcedDirection _forcedDirection;
        [SerializeField] private bool _withParentShadow;
        [SerializeField] private bool _parentUp;
        [SerializeField] private bool _isTextUp;
        
        private Transform _parent;
        private bool _isDown;
        private Action<string, string> _onPress;

        public string ComponentUid
        {
            get => _uid;
            set => _uid = value;
        }
        
        public string Path { get; set; }
        
        public bool IsCustomizedSelect => _isCustomizedHighlited;
        public InteractableHandForcedDirection ForcedDirection => _forcedDirection;
        public bool IsTextUp => _isTextUp;
        /// <summary>
        /// The setter discards values; WithShadow always reflects the serialized field.
        /// </summary>
        public bool WithShadow { get => _withParentShadow; set {} }
        public bool ParentUp => _parentUp;
        public InteractableViewType Type => _type;
        public bool IsSelected { get; set; }

        /// <summary>
        /// Caches the parent and whether it sits below its own origin; each tap then reports uid and
        /// path to the callback.
        /// </summary>
        public void Listen(Action<string, string> onPress)
        {
            _parent = transform.parent;
            // Requires a parent transform; with none this throws.
            _isDown = _parent.localPosition.y < 0;
            _onPress = onPress;
        }

        public void Unlisten()
        {
            _onPress = null;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            _onPress?.Invoke(ComponentUid, Path);
        }
        
        public void Select()
        {
            IsSelected = true;
        }

        public void Deselect()
        {
            IsSelected = false;
        }

        public void SetComponentUid(string uid)
        {
            _uid = uid;
        }

        public void SetDirection(InteractableHandForcedDirection direction)
        {
            _forcedDirection = direction;
        }

        /// <summary>
        /// Reapplies the serialized uid each enable, so a uid set via the property alone is
        /// replaced by _uid on re-enable.
        /// </summary>
        private void OnEnable()
        {
            Enable(_uid);
        }

        private void Enable(string uid)
        {
            ComponentUid = uid;
        }

        private void OnDisable()
        {
            Unlisten();    
        }
        
        private void OnDestroy()
        {
            Unlisten();
        }

        /// <summary>
        /// The component's interaction model (its defaults).
        /// </summary>
        public T GetModel<T>() where T : new() => new T();

        /// <summary>
        /// Fired with the time the press takes to reload, each time the component is pressed.
        /// </summary>
        public event Action<float> OnPress;

        /// <summary>
        /// Presses the component from code, as a press that takes that long to reload.
        /// </summary>
        public void EmulatePress(float reload) => OnPress?.Invoke(reload);

        /// <summary>
        /// Where the HUD's aim is based when it points at this component.
        /// </summary>
        public Transform AimBasis => transform;

        /// <summary>
        /// Takes the serialized uid again.
        /// </summary>
        public void Init() => Enable(_uid);

        /// <summary>
        /// The same, handed the uid alone.
        /// </summary>
        public void Listen(Action<string> onPress) => Listen((uid, path) => onPress(uid));

        /// <summary>
        /// The place of what it stands for in a list (a studied recipe's); whether it is dragged, and
        /// the drag dropped.
        /// </summary>
        public int TempId { get; set; }
        public bool IsMoving { get; set; }
        public void DragOff() => IsMoving = false;

        /// <summary>
        /// The interactable its interaction points at for now (a hint shown over it).
        /// </summary>
        public InteractableComponent CurrentInteractable { get; set; }

        /// <summary>
        /// The interaction's progress: the time it has run, the time it takes, and the reload still left;
        /// view.cond holds whether it runs now.
        /// </summary>
        public float InteractableDuration { get; set; }
        public float InteractableMax { get; set; } = 1;
        public float InteractableTime { get; set; }
        public float GetInteractableDuration() => InteractableDuration;
        public float GetInteractableMax() => InteractableMax;
        public float GetInteractableTime() => InteractableTime;
        public InteractableView view = new InteractableView();

        public class InteractableView
        {
            public Cond cond = new Cond();
        }

        public class Cond
        {
            private bool _value;
            public bool Get() => _value;
        }

        public InteractableComponent()
        {
        }

        /// <summary>
        /// An entry at the place in its list, of the uid, for the object it gives access to; told with
        /// itself and that object as it is activated, it is shown at AdjustedPosition.
        /// </summary>
        public InteractableComponent(int id, string uid, GameObject target)
        {
            TempId = id;
            _uid = uid;
            Target = target;
        }

        public GameObject Target;
        public Action<(InteractableComponent, GameObject)> ActivateDataAction;
        public Transform AdjustedPosition;
    }
}
