/*
 * An empty ScriptableObject type with no fields or behavior of its own.
 */
using UnityEngine;

namespace Acme.Localization
{
    public class LanguageGroups : ScriptableObject
    {
    }
}
