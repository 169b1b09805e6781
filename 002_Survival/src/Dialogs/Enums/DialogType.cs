/*
 * The two dialog kinds a Dialog's Type field can take.
 */
namespace Dialogs.Enums
{
    public enum DialogType
    {
        Default,
        Telephone,
    }
}
