namespace Survival.Windows
{
    public partial class CraftingStudiedManager
    {
        /// <summary>
        /// The window's shade shows behind whichever tab is open, until the window hides.
        /// </summary>
        private void BackgroundsSwitch(string tab)
        {
            if (!Background.IsShown)
                Signal(Background.Show());
        }

        /// <summary>
        /// Counts an opening of the crafting window among what the player has seen anew.
        /// </summary>
        private void SendWhatNew() => _statisticsInc.Send("whatnew.craft");

        public partial class CraftOpenValue
        {
            /// <summary>
            /// The tab to open on: the same as TabSwitch.
            /// </summary>
            public string Tab { set => TabSwitch = value; }

            /// <summary>
            /// Opened from the HUD: whether the window opens on its studied crafts, whether from a
            /// station, and the recipe it opens on.
            /// </summary>
            public bool Studied;
            public bool FromStation;

            public CraftOpenValue()
            {
            }

            public CraftOpenValue(bool studied, bool fromStation, string recipe = null)
            {
                Studied = studied;
                FromStation = fromStation;
                Recipe = recipe;
            }

            /// <summary>
            /// The recipe to show (the same as Recipe), the panel that opened the window, and what its back runs.
            /// </summary>
            public string UidRecipe { set => Recipe = value; }

            public Acme.Gui.Interfaces.IPanel Panel;

            public System.Action OnBack;
        }
    }
}
