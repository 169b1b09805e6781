using System;

namespace Survival.ActionSystem
{
    /// <summary>
    /// An action kept until the player confirms it (a buy popup's yes): the call and its arguments.
    /// </summary>
    public class ConfirmAction
    {
        private readonly Delegate _action;
        private readonly object[] _args;

        public ConfirmAction(Delegate action, params object[] args)
        {
            _action = action;
            _args = args;
        }

        public void Confirm() => _action.DynamicInvoke(_args);
    }
}
