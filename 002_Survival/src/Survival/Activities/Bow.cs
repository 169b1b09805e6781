/*
 * A long-range weapon that differs from its base only in reporting the Bow use type.
 */
using Things.Enums;

namespace Survival.Activities {
    public class Bow : LongrangeWeapon {
        public override ThingUse Type => ThingUse.Bow;
    }
}
