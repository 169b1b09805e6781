using UnityEngine;

namespace UI
{
    /// <summary>
    /// Switches the input layer and the cursor together: whether the cursor shows, and whether it is locked.
    /// </summary>
    public static class CursorManager
    {
        public enum ConfinedState
        {
            Visible,
            Confined
        }

        public enum LockedState
        {
            LockedAndInvisible,
            UnlockedAndInvisible
        }

        public static void CursorModeSwitcher(ref ReInputOptimizer.IUIInputLayerHandle layer, ref ConfinedState confined, ref LockedState locked)
        {
            ReInputOptimizer.Current = layer;
            Cursor.lockState = locked == LockedState.LockedAndInvisible ? CursorLockMode.Locked
                : confined == ConfinedState.Confined ? CursorLockMode.Confined : CursorLockMode.None;
            Cursor.visible = confined == ConfinedState.Visible && locked != LockedState.LockedAndInvisible;
        }
    }
}
