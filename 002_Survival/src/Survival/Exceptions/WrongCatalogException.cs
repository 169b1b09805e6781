using System;

namespace Survival.Exceptions
{
    /// <summary>
    /// The game's data lacks what a station needs.
    /// </summary>
    public class WrongCatalogException : Exception
    {
        public WrongCatalogException(string message) : base(message)
        {
        }
    }
}
