/*
 * Starts a dialog from an ordered list of windows to show.
 */
using System.Collections.Generic;
using DefaultNamespace.ModernDialogs.Data;


namespace DefaultNamespace.ModernDialogs.Interface
{
    public interface IModernDialogStarter
    {
        void Start(List<ModernDialogWindowValue> list);
    }
}
