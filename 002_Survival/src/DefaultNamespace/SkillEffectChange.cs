using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// A skill effect went up: the effect's name and its new value.
    /// </summary>
    public class SkillEffectChange : Signal<string, float>
    {
        public void UpEffect(string effect, float value) => Invoke(effect, value);
    }
}
