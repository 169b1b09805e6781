/*
 * The two languages a localization table can be for, each with a fixed number.
 */
namespace Acme.Localization.Enums
{
    public enum Language
    {
        En = 0,
        Ru = 1,
    }
}
