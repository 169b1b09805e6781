/*
 * Holds the no-ads flag in memory only, starting false; On, Off and Toggle change it, and HasNoAds
 * reports it.
 */
using Acme.Interfaces;

namespace Installers
{
    public class MockNoAdsStatus : INoAdsStatus, IGetNoAdsStatus
    {
        /// <inheritdoc />
        public bool HasNoAds { get; set; }

        public void On()
        {
            HasNoAds = true;
        }

        public void Off()
        {
            HasNoAds = false;
        }

        public void Toggle()
        {
            HasNoAds = !HasNoAds;
        }
    }
}
