/*
 * Kinds of click action an alert can carry, stored in AlertValue.Action.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum AlertActionClickType
    {
        None,
        Craft,
        LookAt,
        OpenJournal
    }
}
