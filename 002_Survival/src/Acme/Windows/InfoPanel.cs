using UnityEngine;

namespace Acme.Windows
{
    /// <summary>
    /// A short note shown over an object of the scene for some seconds.
    /// </summary>
    public class InfoPanel
    {
        public static InfoPanel Instance { get; } = new InfoPanel();

        public string Text { get; private set; }
        public Transform Target { get; private set; }
        private float _hideAt;

        public bool IsShown => Text != null && Time.time < _hideAt;

        public void ShowInfo(string text, Transform target, float seconds)
        {
            Text = text;
            Target = target;
            _hideAt = Time.time + seconds;
        }
    }
}
