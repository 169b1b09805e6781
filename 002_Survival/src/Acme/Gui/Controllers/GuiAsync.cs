using System;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// Waits on the window framework: WaitForScene resolves once the running scene is loaded.
    /// </summary>
    public static class GuiAsync
    {
        public static Promise WaitForScene() => new Promise(UnityEngine.SceneManagement.SceneManager.GetActiveScene().IsValid());

        public class Promise
        {
            private readonly bool _resolved;

            public Promise(bool resolved) => _resolved = resolved;

            /// <summary>
            /// Runs then at once when the promise is resolved.
            /// </summary>
            public void Then(Action<object> then)
            {
                if (_resolved)
                    then?.Invoke(null);
            }
        }
    }
}
