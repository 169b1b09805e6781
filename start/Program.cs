using System;
using System.Globalization;

namespace Start
{
    /// <summary>
    /// Plays Unity: loads the first scene, then runs the given number of frames (default 300),
    /// following the game's scene loads, and prints what the game logged.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var frames = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 300;
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(frames);
            Console.WriteLine("-- " + frames + " frames run; scenes loaded: " + string.Join(" > ", host.Loaded));
            var windows = Zenject.ProjectContext.Instance.Container.Resolve<Acme.Gui.Controllers.WindowsController>();
            Console.WriteLine("-- main screen open: " + windows.HasOpen<DefaultNamespace.MainScreen.MainScreenWindowManager>()
                + "; window on top: " + (windows.Current?.GetType().Name ?? "none"));
            return 0;
        }
    }
}
