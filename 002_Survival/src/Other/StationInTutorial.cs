/*
 * Serializable pairing of a quest string with a station string.
 */
using System;

namespace Other
{
    [Serializable]
    public class StationInTutorial
    {
        public string Quest;
        public string Station;
    }
}
