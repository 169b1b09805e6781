using UnityEngine;

namespace Acme.Helpers
{
    /// <summary>
    /// Marks a flags enum field to be edited as a list of its flags in the inspector.
    /// </summary>
    public class EnumFlagsListAttribute : PropertyAttribute
    {
    }
}
