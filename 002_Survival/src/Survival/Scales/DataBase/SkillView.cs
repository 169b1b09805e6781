
/*
 * Extends WindowView with one more text field, NextValue.
 */
namespace Survival.Scales.DataBase
{
    public class SkillView : WindowView
    {
        public string NextValue;
    }
}
