using System.Collections.Generic;
using System.Linq;
using Survival.Scales.DataBase;
using Things.Models;

namespace Other
{
    /// <summary>
    /// How much armour takes off: the armour of what is worn (each thing's armour value in the
    /// effects) falls in one of the armour settings' bands, whose Reduction is a percent.
    /// </summary>
    public class ArmorDamageReduction
    {
        private readonly ArmorDatabase _armor;
        private readonly EffectsData _effectsData;

        /// <summary>
        /// The percent of the band the worn things' armour falls in; 0 outside every band.
        /// </summary>
        public float GetReduction(IEnumerable<string> worn)
        {
            var armor = worn.Sum(_effectsData.GetArmor);
            return _armor.Values.FirstOrDefault(v => armor >= v.MinArmor && armor <= v.MaxArmor)?.Reduction ?? 0f;
        }

        /// <summary>
        /// The player's equipment; the reduction its worn things give, as a number.
        /// </summary>
        [Zenject.Inject(Id = Containers.Identity.Equipment, Optional = true)] private Containers.IStorage _equipment;

        public static implicit operator float(ArmorDamageReduction reduction) =>
            reduction._equipment == null ? 0f : reduction.GetReduction(reduction._equipment.GetAll().Where(i => i != null).Select(i => i.Id));
    }
}
