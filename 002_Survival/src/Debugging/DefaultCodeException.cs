using System;

namespace Debugging
{
    /// <summary>
    /// An exception of the game's code, wrapping the one that was thrown.
    /// </summary>
    public class DefaultCodeException : Exception
    {
        public DefaultCodeException(Exception inner) : base(inner.Message, inner)
        {
        }
    }
}
