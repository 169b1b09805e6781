namespace Dublons.Signals
{
    public partial class DublonSignals
    {
        /// <summary>Dublons the player got (bought or given).</summary>
        public readonly Getted OnGetted;
    }
}
