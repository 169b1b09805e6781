/*
 * Serializable speaker data that phrases look up by Uid, for name, portrait and icon.
 */
using System;

namespace Dialogs.Models
{
    [Serializable]
    public class Character
    {
        public string Uid;
        public string Name;
        public string Portrait;
        public string Icon;
    }
}
