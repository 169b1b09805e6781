namespace DefaultNamespace
{
    /// <summary>
    /// A short message a control shows: its text, an item icon and a value; a Consumer fills it.
    /// </summary>
    public class Alert
    {
        public delegate void Consumer(Alert alert);

        public string Text { get; private set; } = "";

        public string Icon { get; private set; }

        public string Value { get; private set; }

        public void AppendText(string text) => Text += text;

        public void SetIcon(string icon) => Icon = icon;

        public void SetValue(string value) => Value = value;
    }
}
