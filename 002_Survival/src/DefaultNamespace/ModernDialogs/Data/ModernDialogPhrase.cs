using System;
using System.Collections.Generic;


namespace DefaultNamespace.ModernDialogs.Data
{
    /// <summary>
    /// Character holds a character uid, not a display name.
    /// </summary>
    [Serializable]
    public class ModernDialogPhrase
    {
        public string Character;
        public string Text;

        /// <summary>
        /// The windows the phrase shows now: its own, said by its character.
        /// </summary>
        public List<ModernDialogWindowValue> Enable(DateTime now, Func<string, bool> isQuestDone) =>
            new List<ModernDialogWindowValue> { new ModernDialogWindowValue { Character = new ModernDialogCharacter { Uid = Character }, Text = Text } };
    }
}
