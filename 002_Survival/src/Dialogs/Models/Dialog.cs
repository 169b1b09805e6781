using System;
using System.Collections.Generic;
using Dialogs.Enums;
using UnityEngine;

namespace Dialogs.Models
{
    [Serializable]
    public class Dialog
    {
        /// <summary>
        /// Uid is hidden from the Inspector but still serialized with the dialog.
        /// </summary>
        [HideInInspector]
        public string Uid;
        public string Event;
        public DialogType Type;
        /// <summary>
        /// Each phrase names its speaker through CharacterUid rather than a direct reference.
        /// </summary>
        public List<Phrase> Phrases;

        /// <summary>
        /// The count of its event the dialog starts at (0: at none but a zero count); a dialog with
        /// a count starts once.
        /// </summary>
        public int Unique;
    }
    
    [Serializable]
    public class Phrase
    {
        [HideInInspector]
        public string Uid;
        public string CharacterUid;
        public string Text;

        /// <summary>
        /// The speaker's panel is on the left.
        /// </summary>
        public bool IsLeft;

        /// <summary>
        /// The speaker, found by CharacterUid in the loaded dialogs.
        /// </summary>
        public Character Character => global::Dialogs.Dialogs.Instance?.GetCharacter(CharacterUid);

        /// <summary>
        /// A phrase someone says; a phrase without text describes the call (its caller).
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Text);

        public string Name => Character?.Name;

        public string PortraitIcon => Character?.Portrait;

        /// <summary>
        /// The caller's icon on the call screen.
        /// </summary>
        public string Value2 => Character?.Icon;
    }
}
