/*
 * Data for the pro version buy window: a buy callback and a placement string.
 */
using System;

namespace DefaultNamespace.ProVersionBuyWindow
{
    [Serializable]
    public class ProVersionBuyWindowValue
    {
        public Action OnBuy;
        public string Placement;
    }
}
