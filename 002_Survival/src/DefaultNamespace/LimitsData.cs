using System.Collections.Generic;

namespace DefaultNamespace
{
    /// <summary>
    /// How many of each construction may stand at once, by construction uid.
    /// </summary>
    public class LimitsData : Dictionary<string, int>
    {
    }
}
