using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Zenject;

namespace Acme.Gui.Abstractions
{
    /// <summary>
    /// A window: its manager holds the view (and, for a panel window view, the panels) in readonly
    /// fields. Show shows the view, attaches the panels and then listens; Hide unlistens, releases
    /// what Signal kept, detaches the panels and hides the view. The windows controller keeps the
    /// open ones, and listens once to a window it opens whose own Show did not.
    /// </summary>
    public abstract class AbstractWindowManager : IWindowManager
    {
        [Inject] protected WindowsController _windowsController;

        private readonly List<IDisposable> _kept = new List<IDisposable>();

        private AbstractWindowPrefab _view;

        private bool _viewFound;

        public string Name => GetType().Name;

        public bool IsShown { get; private set; }

        /// <summary>
        /// When set, opening the window while it is open shows it again.
        /// </summary>
        public bool IsReload { get; protected set; }

        protected WindowBackground Background => _windowsController.Background;

        protected WindowBackground AnimBackground => _windowsController.AnimBackground;

        /// <summary>
        /// The first field of the window that holds a window view.
        /// </summary>
        protected AbstractWindowPrefab View
        {
            get
            {
                if (!_viewFound)
                {
                    _viewFound = true;
                    _view = Fields().Select(f => f.GetValue(this)).OfType<AbstractWindowPrefab>().FirstOrDefault();
                }
                return _view;
            }
        }

        public void EnterTo()
        {
            _windowsController.Open(this);
        }

        public void Enter()
        {
            EnterTo();
        }

        public void Open()
        {
            _windowsController.Open(this);
        }

        public void Close()
        {
            Hide();
        }

        public virtual void Show()
        {
            Show(Listen);
        }

        public virtual void Show(Action listen)
        {
            IsShown = true;
            _listened = true;
            _windowsController?.Add(this);
            if (View == null)
            {
                AttachPanels();
                listen?.Invoke();
                return;
            }
            View.Show(delegate
            {
                AttachPanels();
                listen?.Invoke();
            });
        }

        /// <summary>
        /// Shows the window the base way (view, panels, Listen), for an override of Show that
        /// does more after it.
        /// </summary>
        protected void UpdateWithBase()
        {
            Show(Listen);
        }

        /// <summary>
        /// Shows the view without listening.
        /// </summary>
        public virtual void Animate()
        {
            View?.Show(null);
        }

        public virtual void Hide(Action onComplete = null)
        {
            if (!IsShown)
            {
                onComplete?.Invoke();
                return;
            }
            IsShown = false;
            onClickClose?.Invoke();
            onClickClose = null;
            Unlisten();
            foreach (var kept in _kept.ToArray())
                Unsignal(kept);
            DetachPanels();
            _windowsController?.Remove(this);
            if (View == null)
                onComplete?.Invoke();
            else
                View.Hide(onComplete);
        }

        public virtual void Listen()
        {
        }

        /// <summary>
        /// Whether this opening listened (through the base Show).
        /// </summary>
        private bool _listened;

        /// <summary>
        /// An opening: the window shows, and a window whose Show skips the base (a dialog fills its
        /// own view) still listens, once.
        /// </summary>
        internal void ShowOpened()
        {
            _listened = false;
            Show();
            if (!_listened)
                Listen();
        }

        public virtual void Unlisten()
        {
        }

        /// <summary>
        /// Keeps a subscription until Unsignal or until the window hides.
        /// </summary>
        protected void Signal(IDisposable subscription)
        {
            if (subscription != null && !_kept.Contains(subscription))
                _kept.Add(subscription);
        }

        /// <summary>
        /// Releases a subscription now.
        /// </summary>
        protected void Unsignal(IDisposable subscription)
        {
            if (subscription == null)
                return;
            _kept.Remove(subscription);
            subscription.Dispose();
        }

        private void AttachPanels()
        {
            if (!(View is AbstractPanelWindowPrefab host))
                return;
            foreach (var panel in Panels())
            {
                host.Attach(panel);
                panel.Listen();
            }
        }

        private void DetachPanels()
        {
            if (!(View is AbstractPanelWindowPrefab host))
                return;
            foreach (var panel in Panels())
            {
                panel.Unlisten();
                host.Detach(panel);
            }
        }

        /// <summary>
        /// The panels the window holds, one by one or in lists.
        /// </summary>
        private IEnumerable<IPanel> Panels()
        {
            foreach (var value in Fields().Select(f => f.GetValue(this)))
            {
                if (value is IPanel panel)
                    yield return panel;
                else if (value is IEnumerable list && !(value is string))
                    foreach (var item in list.OfType<IPanel>())
                        yield return item;
            }
        }

        private IEnumerable<FieldInfo> Fields()
        {
            for (var type = GetType(); type != null && type != typeof(AbstractWindowManager); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        /// <summary>
        /// The windows controller that holds this window.
        /// </summary>
        protected WindowsController WindowsController => _windowsController;

        /// <summary>
        /// Runs once the window's view has swiped out (after the delay SetDelay sets).
        /// </summary>
        protected Action _onCompleteSwipeOutAction;

        /// <summary>
        /// How long a view takes to swipe out.
        /// </summary>
        protected const float TimeDelay = 0.5f;

        /// <summary>
        /// The window hides once its view has swiped out, after the delay; then what was asked for
        /// at the end of the swipe runs (nothing swipes out of a window that isn't shown).
        /// </summary>
        protected void SetDelay(float delay)
        {
            DG.Tweening.DOVirtual.DelayedCall(delay, () =>
            {
                var onComplete = _onCompleteSwipeOutAction;
                _onCompleteSwipeOutAction = null;
                if (IsShown)
                    Hide(onComplete);
            });
        }

        /// <summary>
        /// The window as the manager class it is, or null.
        /// </summary>
        public T AsType<T>() where T : class => this as T;

        /// <summary>
        /// The window's listener: OnStep runs the step once a frame (in that step state) while the
        /// subscription is kept.
        /// </summary>
        public AbstractWindowManager Listener => this;

        public IDisposable OnStep(Spreadsheets.Stepables.StepState state, Action step)
        {
            var routine = View.StartCoroutine(Steps(step));
            return System.Reactive.Disposables.Disposable.Create(() => View.StopCoroutine(routine));
        }

        private static IEnumerator Steps(Action step)
        {
            while (true)
            {
                yield return null;
                step();
            }
        }

        /// <summary>
        /// Hears the windows' events of that type until the window hides; fires an event to the windows listening.
        /// </summary>
        protected void On<T>(Action<T> handler)
        {
            _windowsController.On(handler);
            Signal(System.Reactive.Disposables.Disposable.Create(() => _windowsController.Off(handler)));
        }

        protected void Fire<T>(T e) => _windowsController.Fire(e);

        [Inject] private DiContainer _signalsContainer;

        /// <summary>
        /// What the window sends: back, a window opened with a value, an advert.
        /// </summary>
        protected Signals.WindowSignals _signals => new Signals.WindowSignals(_signalsContainer);

        /// <summary>
        /// The container that made the window (a scene's for the windows the scene binds).
        /// </summary>
        internal DiContainer Container => _signalsContainer;

        /// <summary>
        /// The name the window goes by in its statistics.
        /// </summary>
        protected string _windowName;

        /// <summary>
        /// Told once, as the window closes.
        /// </summary>
        public Action onClickClose;
    }
}
