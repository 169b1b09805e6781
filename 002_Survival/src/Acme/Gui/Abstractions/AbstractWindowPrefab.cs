using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Interfaces;
using UnityEngine;

namespace Acme.Gui.Abstractions
{
    /// <summary>
    /// A window's view. Show turns it on and listens to its controls, then calls back the manager
    /// so it can listen in turn; Hide unlistens, turns it off and calls back.
    /// </summary>
    public abstract class AbstractWindowPrefab : MonoBehaviour
    {
        public bool IsShown { get; private set; }

        /// <summary>
        /// Whether the view's object is turned on.
        /// </summary>
        public bool IsActive => gameObject.activeSelf;

        public virtual GameObject GameObject => gameObject;

        public virtual void Show()
        {
            Show(null);
        }

        public virtual void Show(Action listen)
        {
            IsShown = true;
            gameObject.SetActive(true);
            Listen();
            listen?.Invoke();
        }

        public virtual void Hide(Action onComplete = null)
        {
            IsShown = false;
            Unlisten();
            gameObject.SetActive(false);
            onComplete?.Invoke();
        }

        public virtual void Listen()
        {
        }

        public virtual void Unlisten()
        {
            _interface?.Invoke();
            _interface = null;
        }

        /// <summary>
        /// Gathers what takes off the listeners the view's buttons got through SetAction.
        /// </summary>
        protected Action _interface;

        /// <summary>
        /// The panels among the view's children, gathered by AttachPanels.
        /// </summary>
        public List<IPanel> Panels = new List<IPanel>();

        protected void AttachPanels() => Panels = GetComponentsInChildren<IPanel>(true).ToList();

        /// <summary>
        /// The window's close button.
        /// </summary>
        public UnityEngine.UI.Button Close => _close != null ? _close : (_close = gameObject.AddComponent<UnityEngine.UI.Button>());

        [SerializeField] private UnityEngine.UI.Button _close;
    }
}
