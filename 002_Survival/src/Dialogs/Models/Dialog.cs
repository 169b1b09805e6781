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
    }
    
    [Serializable]
    public class Phrase
    {
        [HideInInspector]
        public string Uid;
        public string CharacterUid;
        public string Text;
    }
}
