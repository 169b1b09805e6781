using System;

namespace CommonScripts
{
    /// <summary>
    /// A date given as Unix seconds, split into year, month and day.
    /// </summary>
    public class Date
    {
        private readonly DateTime _date;

        public Date(long seconds)
        {
            _date = DateTime.UnixEpoch.AddSeconds(seconds);
        }

        public (int year, int month, int day) ToDate()
        {
            return (_date.Year, _date.Month, _date.Day);
        }
    }
}
