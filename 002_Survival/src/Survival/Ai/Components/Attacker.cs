using Survival.Ai.Components.Behaviour;

namespace Survival.Ai.Components
{
    /// <summary>
    /// The monster's attack: a melee attack of the damage it is given.
    /// </summary>
    public class Attacker : MeleeAttacker
    {
    }
}
