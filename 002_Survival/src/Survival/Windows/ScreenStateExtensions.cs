namespace Survival.Windows
{
    public static class ScreenStateExtensions
    {
        /// <summary>
        /// The bottom bar's button that opens the screen, with its label.
        /// </summary>
        public static BarButton GetBarButton(this ScreenState state) => new BarButton(state);

        public class BarButton
        {
            public readonly ScreenState State;
            public readonly Label Text;

            public BarButton(ScreenState state)
            {
                State = state;
                Text = new Label("bar_" + state.ToString().ToLowerInvariant());
            }
        }

        public class Label
        {
            private readonly string _key;

            public Label(string key) => _key = key;

            public string GetTextKey() => _key;
        }

        extension(ScreenState state)
        {
            /// <summary>
            /// The game stands paused on this screen.
            /// </summary>
            public bool paused => state == ScreenState.Pause;

            /// <summary>
            /// 1 while the screen holds the animations (the pause).
            /// </summary>
            public int pauseAnmGraph => state == ScreenState.Pause ? 1 : 0;
        }
    }
}
