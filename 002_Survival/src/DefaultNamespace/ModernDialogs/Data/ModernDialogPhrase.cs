using System;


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
    }
}
