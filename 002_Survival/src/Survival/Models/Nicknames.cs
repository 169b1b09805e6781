/*
 * Keeps a string array and an int list; Get always returns null.
 */
using System.Collections.Generic;

namespace Survival.Models
{
    public class Nicknames
    {
        private string[] _list;
        private List<int> _returned;

        public string Get() => null;
    }
}
