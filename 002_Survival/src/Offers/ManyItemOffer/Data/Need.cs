/*
 * Pairs an IAP string with a list of resource strings.
 */
using System.Collections.Generic;

namespace Offers.ManyItemOffer.Data
{
    public class Need
    {
        public string IAP; // 0x10

        public List<string> Resources; // 0x18
    }
}
