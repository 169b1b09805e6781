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
        /// The statistic's value the dialog starts at (0: any), and the event that starts it.
        /// </summary>
        public int Unique;
        public string StartEvent => Event;
    }
    
    [Serializable]
    public class Phrase
    {
        [HideInInspector]
        public string Uid;
        public string CharacterUid;
        public string Text;

        /// <summary>
        /// The speaker's name and portrait, and the side they speak from; a phrase with no text
        /// is the call, whose icon is Value2.
        /// </summary>
        public string Name;
        public string PortraitIcon;
        public bool IsLeft;
        public string Value2;
        public bool IsValid => !string.IsNullOrEmpty(Text);
    }
}
