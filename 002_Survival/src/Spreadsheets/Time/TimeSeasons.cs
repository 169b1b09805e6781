using System;

namespace Spreadsheets.Time
{
    /// <summary>
    /// The season of a time in Unix milliseconds: 0 winter, 1 spring, 2 summer, 3 autumn.
    /// </summary>
    public static class TimeSeasons
    {
        extension(long time)
        {
            public int Season => DateTimeOffset.FromUnixTimeMilliseconds(time).Month % 12 / 3;
        }
    }
}
