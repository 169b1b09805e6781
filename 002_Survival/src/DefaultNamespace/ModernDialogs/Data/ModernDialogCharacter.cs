/*
 * Dialog speaker; ModernDialogPhrase.Enable fills only Uid, leaving Picture and Name null.
 */
using System;


namespace DefaultNamespace.ModernDialogs.Data
{
    [Serializable]
    public class ModernDialogCharacter
    {
        public string Uid;
        public string Picture;
        public string Name;
    }
}
