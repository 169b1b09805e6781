using System;
using System.Collections.Generic;


namespace DefaultNamespace.ModernDialogs.Data
{
    /// <summary>
    /// A full dialog; StartKey names what starts it, and Phrases play in list order.
    /// </summary>
    [Serializable]
    public class ModernDialogValue
    {
        public string Uid;
        public string StartKey;
       public List<ModernDialogPhrase> Phrases;

        /// <summary>
        /// How the windows are shown (all in order, or a shuffled part of them), and the windows:
        /// one for each phrase.
        /// </summary>
        public ModernDialogType Type;
        public List<ModernDialogPhrase> Windows => Phrases;
    }
}
