/*
 * States of a diary record, stored in DiarySaveValue.State.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum DiaryValueState
    {
        Awaiting,
        Active,
        Taken
    }
}
