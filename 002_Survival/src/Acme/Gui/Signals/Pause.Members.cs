namespace Acme.Gui.Signals
{
    public partial class Pause
    {
        private bool _remembered;

        /// <summary>Whether the game is paused now (by the game or an ad).</summary>
        public bool IsGame => IsPause;

        /// <summary>Whether the last pause was set by an ad.</summary>
        public bool IsAdver { get; set; }

        /// <summary>The analytics data and place of the ad that paused the game.</summary>
        private string _analyticsData;
        private string _place;

        public void SetParameters(string analyticsData, string place)
        {
            _analyticsData = analyticsData;
            _place = place;
        }

        /// <summary>Fires the value, remembering the pause it had for Return.</summary>
        public void SetValueWithRemember(bool value)
        {
            _remembered = IsPause;
            Fire(value);
        }

        /// <summary>Fires back the pause remembered by SetValueWithRemember.</summary>
        public void Return()
        {
            IsAdver = false;
            Fire(_remembered);
        }

        /// <summary>The pause changing, for listeners added and removed by their handler.</summary>
        public Pause OnChangeValue => this;
    }
}
