/*
 * Exposes a readonly StartDialog signal field named Start.
 */
namespace Dialogs.Signals
{
    public partial class DialogSignals
    {
        public readonly StartDialog Start;
    }
}
