using UnityEngine;

namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// A panel a window hosts: attached under the window's view while the window shows, listening
    /// while attached.
    /// </summary>
    public interface IPanel
    {
        string Uid { get; }

        void Attach(Transform parent);

        void Detach();

        void Listen();

        void Unlisten();

        /// <summary>
        /// The panel's place on the screen, for a panel that is a scene object (none otherwise).
        /// </summary>
        PanelTransformation Transformation => this is Component component ? new PanelTransformation(component.transform) : null;

        /// <summary>
        /// The panel's transform, for a panel that is a scene object (none otherwise).
        /// </summary>
        Transform transform => (this as Component)?.transform;

        /// <summary>
        /// The parent the panel is attached under.
        /// </summary>
        Transform Container => transform?.parent;

        /// <summary>
        /// Hands the panel what its container held before it came (nothing to do by default).
        /// </summary>
        void Initialize(GameObject[] before)
        {
        }

        void Show() => transform?.gameObject.SetActive(true);

        void Hide() => transform?.gameObject.SetActive(false);

        /// <summary>
        /// Shows the panel, then runs onShown; or as the bank shows its title (the cash tab or not).
        /// </summary>
        void Show(System.Action onShown)
        {
            Show();
            onShown?.Invoke();
        }

        void Show(bool animate, bool cash) => Show();

        /// <summary>
        /// Whether the panel shows a bonus of its own (the bank's bonus panel).
        /// </summary>
        bool IsShowBonus => false;

        /// <summary>
        /// The panel isn't shown (a panel that is no scene object shows nothing of its own).
        /// </summary>
        bool IsClosed() => transform == null || !transform.gameObject.activeSelf;
    }

    /// <summary>
    /// A panel's transform as its window sets it.
    /// </summary>
    public class PanelTransformation
    {
        private readonly Transform _transform;

        public PanelTransformation(Transform transform)
        {
            _transform = transform;
        }

        public Vector3 Scale
        {
            get => _transform.localScale;
            set => _transform.localScale = value;
        }
    }
}
