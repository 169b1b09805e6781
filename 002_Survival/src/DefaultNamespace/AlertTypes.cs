/*
 * Alert kinds, stored in AlertValue.Type and numbered from zero.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum AlertTypes
    {
        First,
        Second,
        SecondEnemy,
        SecondPermanent,
        FingerPrintAlert,
        PriorityAlert
    }
}
