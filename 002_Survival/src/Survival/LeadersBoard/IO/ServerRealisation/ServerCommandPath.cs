/*
 * Declares a command path with a string builder, a form and a next-command flag. As written,
 * AddCommand changes nothing, and ToString and WWWForm both return null.
 */
using System.Text;
using UnityEngine;

namespace Survival.LeadersBoard.IO.ServerRealisation
{
    public class ServerCommandPath
    {
        private readonly StringBuilder _builder;
        private readonly WWWForm _wwwForm;
        private bool _isNextCommand;

        public void AddCommand(string command, string parameter)
        {
        }

        public override string ToString()
        {
            return null;
        }

        public WWWForm WWWForm => null;
    }
}
