/*
 * What a skill row needs to draw: icon, level, active state, affordability.
 */
namespace DefaultNamespace.Interface.SkillsWindow
{
    public class SkillValueForView
    {
        public string Uid;
        public string Icon;
        public bool IsActive;
        public int Level;
        public bool IsMoneyEnough;
    }
}
