/*
 * One shown dialog window: its speaker, its text, and whether it is the last.
 */
using System;


namespace DefaultNamespace.ModernDialogs.Data
{
    [Serializable]
    public class ModernDialogWindowValue
    {
        public ModernDialogCharacter Character;
        public string Text;
        public bool IsLast;
    }
}
