using System.Collections.Generic;

namespace DefaultNamespace
{
    /// <summary>
    /// A placed station's data, kept by station uid while the buildings stand; Clear forgets all.
    /// </summary>
    public class StationDataValue
    {
        public static readonly Dictionary<string, StationDataValue> Values = new Dictionary<string, StationDataValue>();

        public static void Clear()
        {
            Values.Clear();
        }
    }
}
