using System;
using System.Globalization;
using System.IO;

namespace Start
{
    /// <summary>
    /// Plays Unity: loads the first scene, then runs the given number of frames (default 300),
    /// following the game's scene loads, leaves as Unity does, and prints what the game logged. The
    /// second argument is the folder the game's data is kept in between starts (default: saves beside the start).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var frames = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 300;
            var data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "saves");
            var host = new Host(data);
            host.Load(Host.FirstScene);
            host.Run(frames);
            host.Quit();
            Console.WriteLine("-- " + frames + " frames run; scenes loaded: " + string.Join(" > ", host.Loaded));
            var windows = Zenject.ProjectContext.Instance.Container.Resolve<Acme.Gui.Controllers.WindowsController>();
            Console.WriteLine("-- main screen open: " + windows.HasOpen<DefaultNamespace.MainScreen.MainScreenWindowManager>()
                + "; window on top: " + (windows.Current?.GetType().Name ?? "none"));
            return 0;
        }
    }
}
