using System;
using Acme.Gui.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Zenject;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// Opens the window TWindow: the windows controller of the container finds (or registers) the
    /// manager and opens it. Transitions classes hold these as readonly fields, filled by type.
    /// </summary>
    public class OpenSignal<TWindow> where TWindow : AbstractWindowManager
    {
        [Inject] private DiContainer _container;

        public OpenSignal()
        {
        }

        public OpenSignal(DiContainer container)
        {
            _container = container;
        }

        private WindowsController Windows => _container.Resolve<WindowsController>();

        public void Fire() => Windows.Open<TWindow>();

        public void Open() => Fire();

        public void Dispatch() => Fire();

        public void Emit() => Fire();

        public void Invoke() => Fire();

        public void Show() => Fire();

        public void RiseEvent() => Fire();

        public void Close() => Windows.Close<TWindow>();

        /// <summary>
        /// Whether the alert window is for the status and it is low (the window isn't opened).
        /// </summary>
        public bool Show(Survival.Scales.Interfaces.IStatus status) => Windows.Get<TWindow>() is IStatusAlert alert && alert.Show(status);

        public string GetNm(int index) => (Windows.Get<TWindow>() as IStatusAlert)?.GetNm(index);

        public void OpenByIndex(int index) => Fire();

        /// <summary>
        /// Runs onOpen and opens the window; onClose runs once the window closes.
        /// </summary>
        public void Request(System.Action _onOpen, System.Action _onClose)
        {
            System.Action<AbstractWindowManager> closed = null;
            closed = window =>
            {
                if (!(window is TWindow)) return;
                Windows.OnClose -= closed;
                _onClose?.Invoke();
            };
            _onOpen?.Invoke();
            Windows.OnClose += closed;
            Fire();
        }

        /// <summary>
        /// The window, for the sender to show it.
        /// </summary>
        public TWindow Dispatch(object sender) => Windows.Get<TWindow>();
    }

    /// <summary>
    /// Opens the window TWindow with a value: the manager's IOpen&lt;TValue&gt;.Open gets the value
    /// before the window shows.
    /// </summary>
    public class OpenSignal<TWindow, TValue> where TWindow : AbstractWindowManager, IOpen<TValue>
    {
        [Inject] private DiContainer _container;

        public OpenSignal()
        {
        }

        public OpenSignal(DiContainer container)
        {
            _container = container;
        }

        private WindowsController Windows => _container.Resolve<WindowsController>();

        public void Fire(TValue value) => Windows.Open<TWindow, TValue>(value);

        public void Open(TValue value) => Fire(value);

        public void Dispatch(TValue value) => Fire(value);

        public void Emit(TValue value) => Fire(value);

        public TWindow Invoke(TValue value)
        {
            Fire(value);
            return Windows.Get<TWindow>();
        }

        public void Trigger(TValue value) => Fire(value);

        public void TryOpen(TValue value) => Fire(value);

        public void Close() => Windows.Close<TWindow>();

        /// <summary>
        /// Opens the window with the value; once it closes, OnAlertConfirming is told (the window, the value).
        /// OnAlertCancelling is for a window that can be cancelled.
        /// </summary>
        public void OpenAsync(TValue value, Action<object, object, object, object> OnAlertConfirming = null, Action<object, object, object, object> OnAlertCancelling = null)
        {
            var windows = Windows;
            void Closed(AbstractWindowManager window)
            {
                if (!(window is TWindow))
                    return;
                windows.OnClose -= Closed;
                OnAlertConfirming?.Invoke(window, value, null, null);
            }
            windows.OnClose += Closed;
            Fire(value);
        }

        /// <summary>
        /// Opens the window with the value under a popup's key (the window reads its own texts).
        /// </summary>
        public TWindow Invoke(string key, TValue value) => Invoke(value);
    }

    public static class OpenSignalExtensions
    {
        extension(OpenSignal<Survival.Windows.YesNoPopupManager, Survival.Windows.YesNoPopupManager.Data> signal)
        {
            /// <summary>
            /// A yes/no popup by its key: yes tells the result complete, no cancelled.
            /// </summary>
            public Survival.Windows.YesNoPopupManager Invoke(string key, Action<Advertising.Enums.Result> onResult, object extra) =>
                signal.Invoke(new Survival.Windows.YesNoPopupManager.Data { Uid = key, OnYes = () => onResult(Advertising.Enums.Result.Complete), OnNo = () => onResult(Advertising.Enums.Result.Canceled) });
        }
    }
}
