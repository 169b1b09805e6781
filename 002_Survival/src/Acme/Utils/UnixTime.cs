using System;

namespace Acme.Utils
{
    public static class UnixTime
    {
        public static long UnixTimeNow() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
