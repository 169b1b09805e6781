/*
 * Tests the GUI window controller with a minimal window bound to a resource path. An open signal
 * makes the window current, passes it the argument and shows its view; OnBack closes and hides it;
 * WhenAll reports every close of that window type.
 */
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Xunit;
using Zenject;

namespace Game.Tests.Acme
{
    public class WindowTests
    {
        public class NoteView : AbstractWindowPrefab
        {
        }

        /// <summary>
        /// A minimal window: Open records the value sent with the signal, and Listen and Unlisten
        /// set a flag, so the tests can see when the controller activates or deactivates the
        /// window.
        /// </summary>
        public class NoteWindow : AbstractWindowManager, IOpen<string>, IPopUp
        {
            private readonly NoteView _view;

            public string Text;
            public bool Listening;

            public void Open(string value) => Text = value;

            public override void Listen() => Listening = true;

            public override void Unlisten() => Listening = false;
        }

        [Fact]
        public void OpenSignalOpensTheWindowAndOnBackClosesIt()
        {
            var container = new DiContainer();
            GuiInstaller.Install(container);
            container.BindWindow<NoteWindow, NoteView>("Windows/Note");
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<NoteView>();

            new OpenSignal<NoteWindow, string>(container).Fire("hello");

            var window = container.Resolve<NoteWindow>();
            Assert.Same(window, windows.Current);
            Assert.Equal("hello", window.Text);
            Assert.True(window.Listening);
            Assert.True(view.gameObject.activeSelf);

            container.Resolve<OnBack>().Dispatch();

            Assert.False(windows.IsAnyWindowOpened);
            Assert.False(window.Listening);
            Assert.False(view.gameObject.activeSelf);
        }

        [Fact]
        public void WhenAllTellsEachCloseOfTheWindowType()
        {
            var container = new DiContainer();
            GuiInstaller.Install(container);
            container.BindWindow<NoteWindow, NoteView>("Windows/Note");
            var windows = container.Resolve<WindowsController>();
            var closed = 0;
            windows.WhenAll<NoteWindow>().OnClose += () => closed++;

            // Two separate openings, closed once by OnBack and once by ClosePopup, so OnClose on
            // the WhenAll handle has to fire for both.
            windows.ShowPopup<NoteWindow, string>("first");
            container.Resolve<OnBack>().Dispatch();
            windows.ShowPopup<NoteWindow, string>("second");
            windows.ClosePopup<NoteWindow>();

            Assert.Equal(2, closed);
            // The resolved window holds the second opening's value, so both openings used the same
            // instance.
            Assert.Equal("second", container.Resolve<NoteWindow>().Text);
        }
    }
}
