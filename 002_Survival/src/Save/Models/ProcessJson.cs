using System;
using System.Collections.Generic;

namespace Save.Models
{
    /// <summary>
    /// A process the player runs at a station: the time it has left; the player's processes by their
    /// station's uid.
    /// </summary>
    [Serializable]
    public class ProcessJson
    {
        public float Timer;
    }

    [Serializable]
    public class ProcessesJson
    {
        public Dictionary<string, ProcessJson> _result = new Dictionary<string, ProcessJson>();
    }
}
