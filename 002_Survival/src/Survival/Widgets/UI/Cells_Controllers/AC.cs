namespace Survival.Widgets.UI.Cells_Controllers
{
    /// <summary>
    /// The weapon slot the belt has equipped (-1: none), and whether it changed since it was last read.
    /// </summary>
    public static class AC
    {
        public static int activeWeapon = -1;

        public static bool changedWeapon;

        public static void EquipWeapon(int slot)
        {
            activeWeapon = slot;
            changedWeapon = true;
        }
    }
}
