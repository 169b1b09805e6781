using UnityEngine;

namespace Acme.Gui.Abstractions
{
    /// <summary>
    /// A panel's view: attached under a parent it turns on, detached it stops listening and turns
    /// off.
    /// </summary>
    public abstract class AbstractPanel : MonoBehaviour
    {
        public virtual string Uid => name;

        /// <summary>
        /// Turns the panel on where it stands.
        /// </summary>
        public virtual void Attach()
        {
            gameObject.SetActive(true);
        }

        public virtual void Show() => gameObject.SetActive(true);

        public virtual void Hide() => gameObject.SetActive(false);

        public virtual void Attach(Transform parent)
        {
            transform.SetParent(parent, false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Attaches at that place among the parent's children; a negative index puts it last.
        /// </summary>
        public virtual void Attach(Transform parent, int index)
        {
            Attach(parent);
            if (index < 0)
                transform.SetAsLastSibling();
            else
                transform.SetSiblingIndex(index);
        }

        public virtual void Detach()
        {
            Unlisten();
            gameObject.SetActive(false);
        }

        public virtual void Listen()
        {
        }

        public virtual void Unlisten()
        {
        }

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        /// <summary>
        /// The panel's close button, and what runs after it closes the panel.
        /// </summary>
        [SerializeField] protected Survival.Widgets.UI.Button.UISimpleButton _close;

        public System.Action onClose;
    }
}
