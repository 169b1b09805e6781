using DefaultNamespace.Exp;

namespace Survival.Signals
{
    /// <summary>
    /// Adds the experience of one kind to the player.
    /// </summary>
    public class AddExperience : Signal<ExpType>
    {
        /// <summary>
        /// The experience of the kind; the amount is the kind's own.
        /// </summary>
        public void Dispatch(ExpType type, float amount) => Dispatch(type);

        /// <summary>
        /// Experience from a place in the world, shown with an effect.
        /// </summary>
        public void Invoke(ExpType type, UnityEngine.Transform from, string fx) => Invoke(type);

        /// <summary>
        /// The experience of the kind the given number of times, twice as often when doubled.
        /// </summary>
        public void Dispatch(ExpType type, int times, bool isDoubled)
        {
            for (var i = 0; i < (isDoubled ? 2 : 1) * times; i++)
                Dispatch(type);
        }

        /// <summary>
        /// The experience of an enemy's action, the amount its score.
        /// </summary>
        public void Invoke(global::Survival.Ai.Enemy.Models.TypeEnemy enemy, int amount) => Dispatch(ExpType.Enemy, amount);
    }
}
