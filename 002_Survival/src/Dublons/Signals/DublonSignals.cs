/*
 * Groups dublon signals. The add, subtract and delayed subtract fields are readonly, Refresh is
 * writable and created here, and ShowOffer is not set here.
 */
namespace Dublons.Signals
{
    public partial class DublonSignals
    {
        public readonly Subtract DublonSubtract;
        public readonly DelayedSubtract DublonDelayedSubtract;
        public readonly Add DublonAdd;
        public DublonsRefresh Refresh = new DublonsRefresh();
        public ShowOffer ShowOffer;
    }
}
