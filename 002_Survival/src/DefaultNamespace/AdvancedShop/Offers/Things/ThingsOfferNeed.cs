using System;
using System.Collections.Generic;

namespace DefaultNamespace.AdvancedShop.Offers.Things
{
    /// <summary>
    /// The player lacks things: the recipe they were for, the missing things and where the need
    /// arose. Fire sends only the missing things.
    /// </summary>
    public class ThingsOfferNeed
    {
        public Action<string, List<string>, string> Execute;

        public void Fire(List<string> needThings) => Execute?.Invoke(null, needThings, null);
    }
}
