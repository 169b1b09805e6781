using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Zenject;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// Keeps the windows: each manager once per type (the container's binding when there is one,
    /// otherwise one made by the container on first use), and the open ones in the order they
    /// opened, the last on top.
    /// </summary>
    public class WindowsController
    {
        [Inject] private DiContainer _container;

        private readonly Dictionary<System.Type, AbstractWindowManager> _windows = new Dictionary<System.Type, AbstractWindowManager>();

        private readonly List<AbstractWindowManager> _opened = new List<AbstractWindowManager>();

        private readonly Dictionary<System.Type, WindowEvents> _events = new Dictionary<System.Type, WindowEvents>();

        public WindowBackground Background { get; } = new WindowBackground();

        public WindowBackground AnimBackground { get; } = new WindowBackground();

        public WindowsController()
        {
            UnityEngine.SceneManagement.SceneManager.sceneUnloaded += _ => ForgetTheWindowsOfScenesGone();
        }

        /// <summary>
        /// A scene that goes takes its windows with it: the ones its container made are forgotten, the open ones closed.
        /// </summary>
        private void ForgetTheWindowsOfScenesGone()
        {
            var containers = UnityEngine.Object.FindObjectsOfType<SceneContext>().Select(x => x.Container).Append(_container).ToList();
            foreach (var window in _windows.Where(x => !containers.Contains(x.Value.Container)).ToList())
            {
                _windows.Remove(window.Key);
                Remove(window.Value);
            }
        }

        /// <summary>
        /// Fired with each window that closes.
        /// </summary>
        public event Action<AbstractWindowManager> OnClose;

        public AbstractWindowManager Current => _opened.LastOrDefault();

        /// <summary>
        /// Whether a window is open over the game (the HUD, the game's own screen, is none).
        /// </summary>
        public bool IsAnyWindowOpened => _opened.Any(x => !(x is Survival.Windows.HudPanelManager));

        public T Get<T>() where T : AbstractWindowManager
        {
            if (_windows.TryGetValue(typeof(T), out var window))
                return (T)window;
            T made;
            try
            {
                made = _container.Resolve<T>();
            }
            catch (ZenjectException)
            {
                made = SceneWindow<T>() ?? _container.Instantiate<T>();
            }
            _windows[typeof(T)] = made;
            return made;
        }

        /// <summary>
        /// The window as a loaded scene binds it (a scene's installers bind its windows).
        /// </summary>
        private static T SceneWindow<T>() where T : AbstractWindowManager
        {
            foreach (var scene in UnityEngine.Object.FindObjectsOfType<SceneContext>())
            {
                try
                {
                    if (scene.Container != null)
                        return scene.Container.Resolve<T>();
                }
                catch (ZenjectException)
                {
                }
            }
            return null;
        }

        public bool HasOpen<T>()
        {
            return _opened.Any(x => x is T);
        }

        public bool HasWindow(string name)
        {
            return _opened.Any(x => x.Name == name);
        }

        public void Open<T>() where T : AbstractWindowManager
        {
            Open(Get<T>());
        }

        public void Open<T, TValue>(TValue value) where T : AbstractWindowManager, IOpen<TValue>
        {
            var window = Get<T>();
            window.Open(value);
            Open(window);
        }

        public void Show<T>() where T : AbstractWindowManager
        {
            Open<T>();
        }

        /// <summary>
        /// Opens the window with the action it takes (the one it calls when it closes).
        /// </summary>
        public void Show<T>(Action value) where T : AbstractWindowManager, IOpen<Action>
        {
            Open<T, Action>(value);
        }

        /// <summary>
        /// Shows the window unless it is open already (then only a reloading window shows again).
        /// </summary>
        public void Open(AbstractWindowManager window)
        {
            _windows.TryAdd(window.GetType(), window);
            if (window.IsShown && !window.IsReload)
                return;
            window.ShowOpened();
        }

        /// <summary>
        /// Opens the known window of that name; a name no window has opens nothing.
        /// </summary>
        public void Open(string name)
        {
            var window = _windows.Values.FirstOrDefault(x => x.Name == name);
            if (window != null)
                Open(window);
        }

        public void ShowPopUp<T>() where T : AbstractWindowManager, IPopUp
        {
            Open<T>();
        }

        public void ShowPopup<T, TValue>(TValue value) where T : AbstractWindowManager, IOpen<TValue>
        {
            Open<T, TValue>(value);
        }

        /// <summary>
        /// The events of every window of type T (and of the types made from it).
        /// </summary>
        public WindowEvents WhenAll<T>() where T : AbstractWindowManager
        {
            if (!_events.TryGetValue(typeof(T), out var events))
                _events[typeof(T)] = events = new WindowEvents();
            return events;
        }

        public void Close<T>()
        {
            foreach (var window in _opened.Where(x => x is T).Reverse().ToList())
                window.Hide();
        }

        public void ClosePopup<T>() where T : IPopUp
        {
            Close<T>();
        }

        public void Close(string name)
        {
            _opened.LastOrDefault(x => x.Name == name)?.Hide();
        }

        /// <summary>
        /// Closes the top window.
        /// </summary>
        public void Close()
        {
            Current?.Hide();
        }

        /// <summary>
        /// The open window of that name, or with no name the top one.
        /// </summary>
        public AbstractWindowManager Find(string name)
        {
            return name == null ? Current : _opened.LastOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// A window that shows goes on top; a root window closes the root window open before it.
        /// </summary>
        public void Add(AbstractWindowManager window)
        {
            _windows.TryAdd(window.GetType(), window);
            if (_opened.Contains(window))
                return;
            if (window is IRootWindow)
                foreach (var root in _opened.Where(x => x is IRootWindow).ToList())
                    root.Hide();
            _opened.Add(window);
            Sequencer.Changed(_opened.Count);
        }

        public void Remove(AbstractWindowManager window)
        {
            if (!_opened.Remove(window))
                return;
            Sequencer.Changed(_opened.Count);
            OnClose?.Invoke(window);
            foreach (var events in _events.Where(x => x.Key.IsInstanceOfType(window)).Select(x => x.Value).ToList())
                events.Close();
        }

        /// <summary>
        /// Opens the known window of that name, as Open(name).
        /// </summary>
        public AbstractWindowManager Show(string name)
        {
            Open(name);
            return Find(name);
        }

        /// <summary>
        /// Closes the top window and opens the known window of that name in its place.
        /// </summary>
        public void Switch(string name)
        {
            Close();
            Open(name);
        }

        /// <summary>
        /// The canvas the windows open on: this controller, with its opening sequencer.
        /// </summary>
        public WindowsController CanvasManager => this;

        public WindowsOpenSequencer Sequencer { get; } = new WindowsOpenSequencer();

        /// <summary>
        /// Opens the window; a window that takes no value opens without it.
        /// </summary>
        public void Open<T>(object value) where T : AbstractWindowManager => Open<T>();

        private readonly Dictionary<System.Type, object> _values = new Dictionary<System.Type, object>();

        /// <summary>
        /// Keeps the value the window taking it is to open with (null forgets it).
        /// </summary>
        public void SetValue<T>(T value) => _values[typeof(T)] = value;

        private static IOpen<T> Opening<T>(DiContainer container)
        {
            try
            {
                return container?.Resolve<IOpen<T>>();
            }
            catch (ZenjectException)
            {
                return null;
            }
        }

        /// <summary>
        /// Keeps the value and opens the window bound as taking it (here or in a loaded scene), with it.
        /// </summary>
        public void SetValueAndOpenWindow<T>(T value)
        {
            SetValue(value);
            var window = Opening<T>(_container);
            foreach (var scene in UnityEngine.Object.FindObjectsOfType<SceneContext>())
                window ??= Opening<T>(scene.Container);
            window.Open(value);
            Open((AbstractWindowManager)window);
        }

        /// <summary>
        /// The journal tab shown now; a hint shown over it sorts just above it.
        /// </summary>
        public System.Runtime.CompilerServices.StrongBox<DefaultNamespace.ModernQuestsDesertInterface.TabNames> CurrentWindow { get; } = new System.Runtime.CompilerServices.StrongBox<DefaultNamespace.ModernQuestsDesertInterface.TabNames>();

        /// <summary>
        /// Answers whether the player is (true) or is not (false) at the last window, the game under every window.
        /// </summary>
        public void InLastWindow(bool value, Action<bool> result) => result?.Invoke(!IsAnyWindowOpened == value);

        /// <summary>
        /// Opens the window unless it is open already (its options as the caller gives them).
        /// </summary>
        public void ShowOnce<T>(params bool[] options) where T : AbstractWindowManager
        {
            if (!HasOpen<T>())
                Open<T>();
        }

        /// <summary>
        /// A yes/no question: onYes runs on yes; with a clock icon, the seconds stand in its title.
        /// </summary>
        public void OpenYesNo(string text, Action onYes) => OpenYesNoWithClockIcon(-1, text, onYes);

        public Survival.Windows.YesNoPopupManager.Data OpenYesNoWithClockIcon(int seconds, string text, Action onYes)
        {
            var data = new Survival.Windows.YesNoPopupManager.Data { Description = text, OnYes = onYes, Title = seconds < 0 ? null : Acme.Utils.TimeExtensions.Time(seconds) };
            Open<Survival.Windows.YesNoPopupManager, Survival.Windows.YesNoPopupManager.Data>(data);
            return data;
        }

        /// <summary>
        /// The windows named by kind (the item cursor, the equipment) and by uid: whether one is
        /// open, closing it, opening it (false when no window of that name is bound).
        /// </summary>
        public enum Type
        {
            Cursor,
            Equipment
        }

        public static class WindowUid
        {
            public const string PROCESSES = "ProcessesWindowView";
        }

        public bool HasOpen(Type type) => HasOpen(type.ToString());

        public void Close(Type type) => Close(type.ToString());

        public bool TryOpen(Type type, object value) => TryOpenByUid(type.ToString());

        public bool TryOpenByUid(string uid)
        {
            Open(uid);
            return HasOpen(uid);
        }

        private bool HasOpen(string name) => _opened.Any(x => x.Name == name);

        /// <summary>
        /// Hides every open window.
        /// </summary>
        public void ClearAll()
        {
            foreach (var window in _opened.ToList())
                window.Hide();
        }

        /// <summary>
        /// Tells as windows come to be open.
        /// </summary>
        public WindowsOpenSequencer OnHasWindows => Sequencer;

        private readonly Dictionary<System.Type, Delegate> _windowEvents = new Dictionary<System.Type, Delegate>();

        /// <summary>
        /// The windows' events: what a window fires, the windows listening to its type hear.
        /// </summary>
        public void On<T>(Action<T> handler) => _windowEvents[typeof(T)] = Delegate.Combine(_windowEvents.GetValueOrDefault(typeof(T)), handler);

        public void Off<T>(Action<T> handler) => _windowEvents[typeof(T)] = Delegate.Remove(_windowEvents.GetValueOrDefault(typeof(T)), handler);

        public void Fire<T>(T e) => (_windowEvents.GetValueOrDefault(typeof(T)) as Action<T>)?.Invoke(e);

        /// <summary>
        /// Opens the quests' journal; opens the crafting window on the recipe.
        /// </summary>
        public void OpenJournal() => Open<Survival.Windows.QuestsManager>();

        public void OpenCraft(Things.Models.Recipe recipe) => Open<Survival.Windows.CraftingStudiedManager, Survival.Windows.CraftingStudiedManager.CraftOpenValue>(new Survival.Windows.CraftingStudiedManager.CraftOpenValue { Recipe = recipe?.Uid });

        /// <summary>
        /// Where the map's panel is placed on the screen (the root while none is set).
        /// </summary>
        public UnityEngine.Transform MapRect { get; set; }
    }
}
