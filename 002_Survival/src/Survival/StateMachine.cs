using System;

namespace Survival
{
    /// <summary>
    /// The game's current state (the house state while the player is inside a house); none until
    /// one is entered.
    /// </summary>
    public static class StateMachine
    {
        private static object _current;

        public static Type GetCurrentType() => _current?.GetType();
    }
}
