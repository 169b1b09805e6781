/*
 * Names the kinds of event message, with None as the zero default.
 */
namespace Survival.Windows
{
    public enum EventMessageType
    {
        None,
        Start,
        Finish,
        Timer,
        Status,
        Alert
    }
}
